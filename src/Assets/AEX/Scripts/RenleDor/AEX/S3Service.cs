/*
 * Connects the signal handlers inherited from S3ServiceBase to AWS. Replay files move to and from
 * an S3 bucket, and per-player, per-stage records are read and written in DynamoDB. Credentials,
 * the S3 client, the DynamoDB client and the DynamoDB context are each created lazily on first
 * use, cached, and shared by every handler, all in the US East 1 region. Each handler calls its
 * base method, builds a request, starts an async call, and reports the outcome from the completion
 * callback through the signal's SuccessCallback or FailureCallback. Downloaded or uploaded streams
 * are left in hotCacheStream, and the last full stage query is left in DBStageInfoList, for
 * callers to read after success.
 */
namespace RenleDor.AEX
{
	using Amazon;
	using Amazon.CognitoIdentity;
	using Amazon.Runtime;
	using Amazon.S3;
	using Amazon.S3.Model;
	using Amazon.DynamoDBv2;
	using Amazon.DynamoDBv2.Model;
	using Amazon.DynamoDBv2.DataModel;
	using sylalia;
	using UnityEngine;
	using System.IO;
	using System.Collections.Generic;

	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using PlayFab;
	using PlayFab.ClientModels;
	using System;
	using RenleDor.AEX;
	using uFrame.IOC;
	using UniRx;
	using Debug = UnityEngine.Debug;

	public class S3Service : S3ServiceBase
	{
		public const string				LogTag = "S3Service";
		[Inject] public static S3Service Instance;
		/// <summary>
		/// Holds the most recent stream, either a download's response body or the stream passed in
		/// for upload. Each call overwrites it, and nothing in this class disposes it.
		/// </summary>
		public Stream hotCacheStream;

		/// <summary>
		/// Cognito identity pool used to build the credentials. It must be set before the first AWS
		/// call, because the credentials are created once and then cached.
		/// </summary>
		public string	    IdentityPoolId = string.Empty;
		/// <summary>
		/// Bucket used by both the download and upload handlers.
		/// </summary>
		public string		S3BucketName = string.Empty;
		/// <summary>
		/// Table name used by the raw Query and UpdateItem requests. Setup assigns it again, so any
		/// value set before Setup is replaced.
		/// </summary>
		public string 		StageInfoName = "StageInfo2";
		AWSCredentials		_credentials;
		IAmazonS3			_s3Client;
		IAmazonDynamoDB		_ddbClient;
		DynamoDBContext		_dbcontext;

		/// <summary>
		/// Filled by DynamoDB_GetAllDBStageInfoHandler. It is a fresh list after a successful query
		/// and null after a failed one.
		/// </summary>
		public List<DBStageInfo> DBStageInfoList;

		public S3Service() : base()
		{
		}

		public override void Setup()
		{
			base.Setup();
			// Creates a child GameObject under this service and attaches the AWS SDK's Unity
			// initializer to it, before any client is created.
			GameObject awsConfig = new GameObject("AWS");
			awsConfig.transform.SetParent(transform);
			UnityInitializer.AttachToGameObject(awsConfig);

			StageInfoName = "StageInfo2";
		}
		
		// Handle the S3_DownloadRecFile signal
		public override void S3_DownloadRecFileHandler(S3_DownloadRecFile data)
		{
			base.S3_DownloadRecFileHandler(data);

			C.print("S3_DownloadRecFileHandler start.", LogTag);
			
			// The key is taken as given; GetFileKey builds keys in the layout used for replay
			// files.
			var request = new GetObjectRequest
				{
					BucketName = S3BucketName,
					Key = data.ObjectKey
				};

			// The callback treats the call as successful only when there is no exception and the
			// response stream is not null.
			Client.GetObjectAsync(request, (resObject) =>
				{
					if (resObject.Exception == null)
					{
						GetObjectResponse response = resObject.Response;
						if (response.ResponseStream != null)
						{
							// The stream is kept in the field rather than passed on.
							// SuccessCallback receives only a message, so callers read
							// hotCacheStream after it fires.
							this.hotCacheStream = response.ResponseStream;
							data.SuccessCallback("GetObjectAsync Success.");
						}
						else
						{
							data.FailureCallback("Response stream is null.");
						}
					}
					else
					{
						data.FailureCallback("GetObjectAsync Exception: "+resObject.Exception.Message);
					}
					
				}
				);
		}

		/// <summary>
		/// 上传战斗文件(二进制)到 S3 Service
		/// </summary>
		/// <param name="data">Data.</param>
		public override void S3_UploadRecFileHandler(S3_UploadRecFile data)
		{
			base.S3_UploadRecFileHandler(data);

			// The caller's stream is stored first and then used as the upload body, so
			// hotCacheStream refers to it while the upload runs.
			this.hotCacheStream = data.Data;
			var request = new PostObjectRequest()
				{
					Bucket = S3BucketName,
					Key = data.ObjectKey,
					InputStream = this.hotCacheStream,
					CannedACL = S3CannedACL.Private // actually this is the default value
				};

			Client.PostObjectAsync(request, (resObject) =>
				{
					if (resObject.Exception == null)
					{
						PostObjectResponse response = resObject.Response;
						data.SuccessCallback("GetObjectAsync Success.");
					}
					else
					{
						data.FailureCallback("GetObjectAsync Exception: "+resObject.Exception.Message);
					}
				}
			);
		}

		/// <summary>
		/// Built once from IdentityPoolId. The cast to object makes the null check a plain
		/// reference comparison.
		/// </summary>
		AWSCredentials Credentials
		{
			get
			{
				if((object)_credentials == null)
				{
					_credentials = new CognitoAWSCredentials(IdentityPoolId, 
						RegionEndpoint.USEast1);
				}
				return _credentials;
			}
		}
		/// <summary>
		/// Created on first access; this also creates the credentials if no earlier access has done
		/// so.
		/// </summary>
		IAmazonS3 Client
		{
			get
			{
				if ((object)_s3Client == null)
				{
					_s3Client = new AmazonS3Client(Credentials, 
						RegionEndpoint.USEast1);
				}
				return _s3Client;
			}
		}

		/// <summary>
		/// Built on ClientDB, so the first access also creates the DynamoDB client and, if needed,
		/// the credentials.
		/// </summary>
		public DynamoDBContext DBContext
		{
			get
			{
				if (_dbcontext == null)
				{
					_dbcontext = new DynamoDBContext(ClientDB);
				}
				return _dbcontext;
			}
		}

		public IAmazonDynamoDB ClientDB
		{
			get
			{
				if (_ddbClient == null)
				{
					_ddbClient = new AmazonDynamoDBClient(Credentials, 
						RegionEndpoint.USEast1);
				}
				return _ddbClient;
			}
		}


		/// <summary>
		/// Joins the parts with the platform's path separator. For example, GetFileKey("p1", "s2",
		/// "a.rec") gives "user_prod_2/p1/rec/s2/a.rec" where the separator is '/', and uses '\' on
		/// Windows.
		/// </summary>
		public static string GetFileKey(string playFabId, string stageId, string fileName)
		{
			return "user_prod_2" + Path.DirectorySeparatorChar
				+ playFabId + Path.DirectorySeparatorChar + "rec" + Path.DirectorySeparatorChar
				+ stageId + Path.DirectorySeparatorChar + fileName;
		}


		public override void DynamoDB_SetStageInfoHandler(DynamoDB_SetStageInfo data)
		{
			base.DynamoDB_SetStageInfoHandler(data);
			var playfab_id = data.PlayFabId;
			var stageInfo = data.StageInfo;

			// Copies each field of the incoming stage info into a DBStageInfo keyed by the
			// signal's PlayFabId. The save writes this whole object.
			var stage_info = new DBStageInfo()
			{
				playfab_id 		= playfab_id,
				stage_id		= stageInfo.StageId,
				stage_status	= stageInfo.StageStatus,
				draw_number		= stageInfo.DrawNumber,
				is_new			= stageInfo.IsNew,
				max_star		= stageInfo.MaxStar,
				max_s_level		= stageInfo.MaxSLevel,
				max_step		= stageInfo.MaxStep,
				user_stat_info_list = stageInfo.UserStatInfoList,
				user_location	= stageInfo.UserLocation,
			};

			DBContext.SaveAsync(stage_info, (result) =>
				{
					if (result.Exception == null)
					{
						data.SuccessCallback("stage_info saved!");
					}
					else
					{
						data.FailureCallback(result.Exception.Message);
					}
				}
			);
		}

		public override void DynamoDB_SetDBStageInfoHandler(DynamoDB_SetDBStageInfo data)
		{
			base.DynamoDB_SetDBStageInfoHandler(data);

			// Saves the supplied DBStageInfo exactly as given, with no field mapping.
			DBContext.SaveAsync(data.DBStageInfo, (result) =>
				{
					if (result.Exception == null)
					{
						data.SuccessCallback("db stage_info saved!");
					}
					else
					{
						data.FailureCallback(result.Exception.Message);
					}
				}
			);
		}

		public override void DynamoDB_GetStageInfoHandler(DynamoDB_GetStageInfo data)
		{
			base.DynamoDB_GetStageInfoHandler(data);


			// Loads by two keys: PlayFabId first, then StageId. On success, res.Result is passed
			// on unchanged.
			DBContext.LoadAsync<DBStageInfo>(data.PlayFabId, data.StageId, (res) =>
				{
					if (res.Exception != null)
					{
						Debug.Log(res.Exception.Message);
						data.FailureCallback("DynamoDB_GetStageInfoHandler: "+res.Exception.Message);
					}
					else
					{
						data.SuccessCallback(res.Result);
					}
				});
		}

		public override void DynamoDB_GetAllDBStageInfoHandler(DynamoDB_GetAllDBStageInfo data)
		{
			base.DynamoDB_GetAllDBStageInfoHandler(data);

			// Asks for every item whose playfab_id equals the requested id, that is, all stage
			// records of one player, and requests the total consumed capacity.
			var request = new QueryRequest
				{
					TableName = StageInfoName,
					KeyConditions = new Dictionary<string, Condition>
					{
						{ "playfab_id", new Condition { ComparisonOperator = "EQ",
							AttributeValueList = new List<AttributeValue>{ new AttributeValue {S = data.PlayFabId}} } }
					},
					ReturnConsumedCapacity = "TOTAL" 
				};
			ClientDB.QueryAsync(request, (result) =>
				{
					if (result.Exception != null)
					{
						// error
						Debug.Log(result.Exception.Message);
						DBStageInfoList = null;
						data.FailureCallback("DynamoDB_GetAllDBStageInfoHandler: err: "+result.Exception.Message);
					}
					else
					{
						// success
						DBStageInfoList = new List<DBStageInfo>();
						// Each returned item is a raw attribute map and is converted to a
						// DBStageInfo by hand, field by field.
						foreach(var dynamo_info in result.Response.Items)
						{
							List<UserStageStatInfo> userStatInfos = new List<UserStageStatInfo>();

							// Reads stat_info as a list of maps through the dictionary indexer, so
							// every returned item must contain that attribute.
							var user_stat_list = dynamo_info["stat_info"].L;
							for(int i=0;i<user_stat_list.Count;i++)
							{
								var tmp_attributes = user_stat_list[i].M;
								var user_stat_info = new UserStageStatInfo();
								user_stat_info.CreateTime = DynamoDBTools.GetValue<DateTime>(tmp_attributes, "CreateTime");
								user_stat_info.CurrentExp = DynamoDBTools.GetValue<int>(tmp_attributes, "CurrentExp");
								user_stat_info.CurrentScore = DynamoDBTools.GetValue<int>(tmp_attributes, "CurrentScore");
								user_stat_info.CurrentSkinId = DynamoDBTools.GetValue<string>(tmp_attributes, "CurrentSkinId");
								user_stat_info.CurrentStar = DynamoDBTools.GetValue<int>(tmp_attributes, "CurrentStar");
								user_stat_info.CurrentStep = DynamoDBTools.GetValue<int>(tmp_attributes, "CurrentStep");
								user_stat_info.CurrentTime = DynamoDBTools.GetValue<int>(tmp_attributes, "CurrentTime");
								user_stat_info.DrawNumber = DynamoDBTools.GetValue<int>(tmp_attributes, "DrawNumber");
								user_stat_info.like = DynamoDBTools.GetValue<int>(tmp_attributes, "like");
								user_stat_info.LineLevel = DynamoDBTools.GetValue<int>(tmp_attributes, "LineLevel");
								user_stat_info.RemainStep = DynamoDBTools.GetValue<int>(tmp_attributes, "RemainStep");
								user_stat_info.RemainTime = DynamoDBTools.GetValue<int>(tmp_attributes, "RemainTime");
								user_stat_info.replay_s3_key = DynamoDBTools.GetValue<string>(tmp_attributes, "replay_s3_key");
								user_stat_info.RemainTime = DynamoDBTools.GetValue<int>(tmp_attributes, "RemainTime");
								user_stat_info.SLevel = DynamoDBTools.GetValue<int>(tmp_attributes, "SLevel");
								user_stat_info.watch = DynamoDBTools.GetValue<int>(tmp_attributes, "watch");
								userStatInfos.Add(user_stat_info);
							}
							
							var dbStageInfo = new DBStageInfo()
							{
								playfab_id 		= DynamoDBTools.GetValue<string>(dynamo_info, "playfab_id"),
								stage_id		= DynamoDBTools.GetValue<string>(dynamo_info, "stage_id"),
								draw_number		= DynamoDBTools.GetValue<int>(dynamo_info, "draw_number"),
								is_new			= DynamoDBTools.GetValue<bool>(dynamo_info, "is_new"),
								max_s_level		= DynamoDBTools.GetValue<int>(dynamo_info, "max_s_level"),
								max_star		= DynamoDBTools.GetValue<int>(dynamo_info, "max_star"),
								max_step		= DynamoDBTools.GetValue<int>(dynamo_info, "max_step"),
								stage_status	= DynamoDBTools.GetValue<int>(dynamo_info, "stage_status"),
								user_location	= DynamoDBTools.GetValue<DynamoDBUserLocation>(dynamo_info, "location"),
								user_stat_info_list = userStatInfos,
							};

							DBStageInfoList.Add(dbStageInfo);
						}
						// SuccessCallback receives an empty string; the results are already in
						// DBStageInfoList when it runs.
						data.SuccessCallback(string.Empty);
						Debug.Log(JsonConvert.SerializeObject(DBStageInfoList));
					}
				});
		}

		public override void DynamoDB_GetStageInfosHandler(DynamoDB_GetStageInfos data)
		{
			base.DynamoDB_GetStageInfosHandler(data);

			// Observable.Start builds the batch through UniRx's default scheduler and emits it
			// once to Subscribe, which then runs the batch.
			Observable.
				Start(()=>{

					var batch = DBContext.CreateBatchGet<DBStageInfo>();

					for(int i=0; i< data.PlayFabIds.Count;i++)
					{
						// Every key pairs one player id with the same StageId, so the batch
						// fetches a single stage across many players.
						batch.AddKey(data.PlayFabIds[i], data.StageId);
					}

					return batch;
				}).
				Subscribe((batch) => {

					batch.ExecuteAsync((result) => {
						if(result.Exception == null)
						{
							// The loaded items are read from the batch itself, not from the
							// callback result.
							var objs = batch.Results;
							Debug.Log(JsonConvert.SerializeObject(objs));
							data.SuccessCallback(objs);
						}
						else            
						{
							data.FailureCallback("DynamoDB_GetStageInfosHandler: err: "+result.Exception.Message);
						}	
					});
				});
		}

		/// <summary>
		/// Dynamos the db increase like handler.
		/// </summary>
		/// <param name="data">Data.</param>
		public override void DynamoDB_IncreaseLikeHandler(DynamoDB_IncreaseLike data)
		{
			base.DynamoDB_IncreaseLikeHandler(data);

			Debug.Log("ExampleOp_3");
			// Adds 1 to like in the first stat_info entry, but only if that entry's replay_s3_key
			// matches the given key; for example, 4 becomes 5. If the condition fails, the update
			// returns an exception and FailureCallback runs.
			var request = new UpdateItemRequest
				{
					Key = new Dictionary<string, AttributeValue>() 
					{
						{ "playfab_id", new AttributeValue { 
							S = data.PlayFabId
						} },
						{ "stage_id", new AttributeValue { 
							S = data.StageId
						} }
					},

					ExpressionAttributeNames = new Dictionary<string, string>()
					{
						{"#L", "like"},
						{"#S3K", "replay_s3_key"},
					},
					ExpressionAttributeValues = new Dictionary<string, AttributeValue>()
					{
						{":inc", new AttributeValue { N = "1"} },
						{":key", new AttributeValue { S = data.ReplayS3Key} }
					},

					UpdateExpression = "ADD stat_info[0].#L :inc",
					ConditionExpression = "stat_info[0].#S3K = :key",
					TableName = StageInfoName,
					ReturnValues = "ALL_NEW"
				};

			ClientDB.UpdateItemAsync(request, (responseObject) =>
				{
					if (responseObject.Exception != null)
					{
						Debug.Log(responseObject.Exception.Message);
						data.FailureCallback(responseObject.Exception.Message);
					}
					else
					{
						Debug.Log("ContentLength: " + responseObject.Response.ContentLength);

						// After the counter update, SendPushLike is called with the record owner's
						// PlayFabId. Its outcome is only logged, and SuccessCallback runs right
						// away without waiting for it.
						JObject to_cloud_json = new JObject();
						to_cloud_json.Add("Msg", "dummytext");
						to_cloud_json.Add("Subject", "dummytext");
						to_cloud_json.Add("PlayFabIds", new JArray {data.PlayFabId});

						var cloudRequest = new ExecuteCloudScriptRequest()
						{
							FunctionName = "SendPushLike",
							FunctionParameter = to_cloud_json,
						};

						PlayFabClientAPI.ExecuteCloudScript(cloudRequest,
							(ExecuteCloudScriptResult result) => { 
								Debug.Log("SendPushLike Success.");
							},
							(PlayFabError error) => { 
								Debug.Log("SendPushLike Failed. "+error.ErrorMessage);
							}
						);

						data.SuccessCallback("Increase Like Success!");
					}
				});
		}

		/// <summary>
		/// Marks the replay in the first stat_info entry as broken: watch and like go to 0 and
		/// replay_s3_broken to 1, only while replay_s3_key still equals the given key. The result
		/// is only logged; no caller is notified.
		/// </summary>
		public void DynamoDB_AutoSetReplayBrokenFlag(string playfab_id, string stage_id, string s3_replay_key)
		{
			var request = new UpdateItemRequest
			{
				Key = new Dictionary<string, AttributeValue> { { "playfab_id", new AttributeValue { 
						S = playfab_id
					} },
					{ "stage_id", new AttributeValue { 
							S = stage_id
					} } 
				},

				ExpressionAttributeNames = new Dictionary<string, string>()   
					{          
						{"#L", "watch"},
						{"#L2", "like"},
						{"#R3B", "replay_s3_broken"},
						{"#S3K", "replay_s3_key"},
					},
				ExpressionAttributeValues = new Dictionary<string, AttributeValue>(){   
						{":watch_value", new AttributeValue { N = "0"} },
						{":like_value", new AttributeValue { N = "0"} },
						{":new_broken_int", new AttributeValue { N = "1"} },
						{":key", new AttributeValue { S = s3_replay_key} }
					},
				UpdateExpression = "SET stat_info[0].#L=:watch_value, stat_info[0].#L2=:like_value, stat_info[0].#R3B=:new_broken_int",
				ConditionExpression = "stat_info[0].#S3K=:key",
				TableName = StageInfoName,
				ReturnValues = "ALL_NEW"
					
			};

			ClientDB.UpdateItemAsync(request, (responseObject) =>
				{
					if (responseObject.Exception != null)
					{
						Debug.Log(responseObject.Exception.Message);
					}
					else
					{
						Debug.Log("ContentLength: " + responseObject.Response.ContentLength);
					}
				});
		}

		/// <summary>
		/// Resets watch, like and replay_s3_broken to 0 and overwrites replay_s3_key with the given
		/// key. With no ConditionExpression, it applies whatever key is currently stored.
		/// </summary>
		public void DynamoDB_FixReplayUseFakeS3Key(string playfab_id, string stage_id, string fake_s3_replay_key)
		{
			var request = new UpdateItemRequest
			{
				Key = new Dictionary<string, AttributeValue> { { "playfab_id", new AttributeValue { 
						S = playfab_id
					} },
					{ "stage_id", new AttributeValue { 
							S = stage_id
					} } 
				},

				ExpressionAttributeNames = new Dictionary<string, string>()   
					{          
						{"#L", "watch"},
						{"#L2", "like"},
						{"#R3B", "replay_s3_broken"},
						{"#S3K", "replay_s3_key"},
					},
				ExpressionAttributeValues = new Dictionary<string, AttributeValue>(){   
						{":watch_value", new AttributeValue { N = "0"} },
						{":like_value", new AttributeValue { N = "0"} },
						{":new_broken_int", new AttributeValue { N = "0"} },
						{":key", new AttributeValue { S = fake_s3_replay_key} }
					},
				UpdateExpression = "SET stat_info[0].#L=:watch_value, stat_info[0].#L2=:like_value, stat_info[0].#R3B=:new_broken_int, stat_info[0].#S3K=:key",
				TableName = StageInfoName,
				ReturnValues = "ALL_NEW"
					
			};

			ClientDB.UpdateItemAsync(request, (responseObject) =>
				{
					if (responseObject.Exception != null)
					{
						Debug.Log(responseObject.Exception.Message);
					}
					else
					{
						Debug.Log("ContentLength: " + responseObject.Response.ContentLength);
					}
				});
		}
		/// <summary>
		/// Dynamos the db increase watch handler.
		/// </summary>
		/// <param name="data">Data.</param>
		public override void DynamoDB_IncreaseWatchHandler(DynamoDB_IncreaseWatch data)
		{
			base.DynamoDB_IncreaseWatchHandler(data);

			Debug.Log("ExampleOp_4");
			// Same pattern as the like handler: adds 1 to watch in the first stat_info entry, only
			// if replay_s3_key matches.
			var request = new UpdateItemRequest
			{
				Key = new Dictionary<string, AttributeValue>() 
					{
						{ "playfab_id", new AttributeValue { 
							S = data.PlayFabId
						} },
						{ "stage_id", new AttributeValue { 
							S = data.StageId
						} }
					},

				ExpressionAttributeNames = new Dictionary<string, string>()
					{
						{"#L", "watch"},
						{"#S3K", "replay_s3_key"},
					},
				ExpressionAttributeValues = new Dictionary<string, AttributeValue>()
					{
						{":inc", new AttributeValue { N = "1"} },
						{":key", new AttributeValue { S = data.ReplayS3Key} }
                        
					},
				UpdateExpression = "ADD stat_info[0].#L :inc",
				ConditionExpression = "stat_info[0].#S3K = :key",
                TableName = StageInfoName,
				ReturnValues = "ALL_NEW"
			};

			ClientDB.UpdateItemAsync(request, (responseObject) =>
			{
				if (responseObject.Exception != null)
				{
					Debug.Log(responseObject.Exception.Message);
					data.FailureCallback(responseObject.Exception.Message);
				}
				else
				{
					Debug.Log("ContentLength: " + responseObject.Response.ContentLength);

					// SendPushWatch follows the same pattern as SendPushLike: only logged, and it
					// does not delay SuccessCallback.
					JObject to_cloud_json = new JObject();
					to_cloud_json.Add("Msg", "dummytext");
					to_cloud_json.Add("Subject", "dummytext");
					to_cloud_json.Add("PlayFabIds", new JArray {data.PlayFabId});

					var cloudRequest = new ExecuteCloudScriptRequest()
					{
						FunctionName = "SendPushWatch",
						FunctionParameter = to_cloud_json,
					};

					PlayFabClientAPI.ExecuteCloudScript(cloudRequest,
						(ExecuteCloudScriptResult result) => { 
							Debug.Log("SendPushWatch Success.");
						},
						(PlayFabError error) => { 
							Debug.Log("SendPushWatch Failed. "+error.ErrorMessage);
						}
					);
					data.SuccessCallback("Increase Watch Success!");
				}
			});
		}

		/// <summary>
		/// 保存实验性统计数据
		/// </summary>
		/// <param name="history">History.</param>
		public void DynamoDB_SetDBUserStatHistory(DBUserStatHistory history)
		{
			// 保存实验性统计数据
			DBContext.SaveAsync(history, (result) =>
				{
					// The result is only logged; this method has no callback, so callers cannot
					// tell whether the save succeeded.
					if (result.Exception == null)
					{
						Debug.Log("上传实验性统计数据成功");
					}
					else
					{
						Debug.Log("上传实验性统计数据失败:"+result.Exception.Message);
					}
				}
			);
		}
	}
}
