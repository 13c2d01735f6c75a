/*
 * Stores, loads, uploads and downloads stage replay recordings as LZMA-compressed bytes, with
 * RecHotCacheBytes as the buffer that every path fills or reads. Local files sit under the
 * persistent data path, one per stage, and their names are tracked in a JSON list kept in
 * PlayerPrefs. Cloud storage takes two steps: the bytes go to S3 under a generated object key, and
 * that key is then sent as a D_UploadRec event to be stored against a level id. Loading
 * decompresses the bytes and hands them to EZReplayManager, which reports success or failure
 * through a callback. Handlers respond to published events, and results come back through each
 * event's SuccessCallback and FailureCallback.
 */
using UnityEngine;
using uFrame.IOC;
using System;
using System.IO;
using System.Collections.Generic;
using UniRx;
using Newtonsoft.Json;

namespace RenleDor.AEX
{
    public class RecordService : RecordServiceBase
    {
        public const string LogTag = "RecordService";
        public const string RECORD_DIRECTORY = "rec_files";
        public const string RECORD_FILE_NAME_PREFIX = "rec_stage_";

		public const string LOCAL_FILE_NAME_LIST_KEY = "local_file_name_list";
		/// <summary>
		/// A negative value turns off the cap used by DeleteOldFile.
		/// </summary>
		public const int LOCAL_FILE_COUNT = -1;
		public string RECORD_ROOT_DIRECTORY;
		public List<string> LocalFileNameList;

		[Inject]
		public DataService DSrv;
		[Inject]
		public S3Service S3Srv;

		[Inject]
		public static RecordService Instance;

		/// <summary>
		/// Pairs a stage id with a record file path.
		/// </summary>
		public class RecordInfo
		{
			public string StageId;
			public string RecordFilePath;
		}

        #region
        public override void Setup()
        {
            base.Setup();
            // Every path built below starts from this value, so it is empty until Setup has run.
            RECORD_ROOT_DIRECTORY = Application.persistentDataPath;
            Debug.Log("RECORD_ROOT_DIRECTORY: " + RECORD_ROOT_DIRECTORY);
        }
        #endregion

        #region

        public string GetRecordDictionary()
        {
            return RECORD_ROOT_DIRECTORY + "/" + RECORD_DIRECTORY;
        }

        public string GetRecordFilePath(string fileName)
        {
            return GetRecordDictionary() + "/" + fileName;
        }

		public string GetFileName(int stageId)
		{
			// The id is padded to at least three digits: 7 gives "rec_stage_007", while 1234 gives
			// "rec_stage_1234".
			return RECORD_FILE_NAME_PREFIX + string.Format("{0:000}", stageId);
		}

		public string GetFullFileName(int stageId)
		{
			return GetRecordFilePath(GetFileName(stageId));
		}

		public void CreateARecForder()
        {
            if (!Directory.Exists(GetRecordDictionary()))
            {
                Directory.CreateDirectory(GetRecordDictionary());
            }
        }
        #endregion

        #region 
        public void SaveLocalFileNameList()
        {
			PlayerPrefs.SetString(LOCAL_FILE_NAME_LIST_KEY, JsonConvert.SerializeObject(LocalFileNameList));
		}
		/// <summary>
		/// A missing key, unreadable JSON or a null result leaves an empty list. Because
		/// TryClearLocalFiles runs before the pruning step, the record folder is wiped only when
		/// the stored list itself was empty, not when pruning later empties it.
		/// </summary>
		public void LoadLocalFileNameList()
		{
			try
			{
				string jsonList = PlayerPrefs.GetString(LOCAL_FILE_NAME_LIST_KEY);
				LocalFileNameList = JsonConvert.DeserializeObject<List<string>>(jsonList);
			}
			catch(Exception ex)
			{
				Debug.Log("LoadLocalFileNameList: " + ex.Message);
				LocalFileNameList = null;
			}
			if (null == LocalFileNameList)
			{
				LocalFileNameList = new List<string>();
			}
			TryClearLocalFiles();
			TryClearUnlinkedFileName();
		}

		public void TryClearLocalFiles()
		{
			// An empty name list causes the whole record folder and its contents to be deleted,
			// then recreated empty.
			if (LocalFileNameList.Count == 0)
			{
				if (Directory.Exists(GetRecordDictionary()))
				{
					Directory.Delete(GetRecordDictionary(), true);
				}
				CreateARecForder();
			}
		}

		/// <summary>
		/// Stored names are checked as given, so this works only if the list holds full paths.
		/// Entries with no file on disk are dropped, and the order of the rest is kept.
		/// </summary>
		public void TryClearUnlinkedFileName()
		{
			List<string> tempList = new List<string>();
			foreach (string file_name in LocalFileNameList)
			{
				if (File.Exists(file_name))
				{
					tempList.Add(file_name);
				}
			}
			LocalFileNameList = tempList;
		}

		public bool IsLocalFileExist(int stageId)
        {
            string filePath = GetFullFileName(stageId);
            if (File.Exists(filePath))
            {
                return true;
            }
            return false;
        }

		public void DeleteOldFile()
		{
			// Entries are removed from the front, oldest first, and their files deleted until the
			// list fits the cap. With LOCAL_FILE_COUNT at -1 the loop never runs.
			while (LOCAL_FILE_COUNT >= 0 && LocalFileNameList.Count > LOCAL_FILE_COUNT)
			{
				string str = LocalFileNameList[0];
				LocalFileNameList.RemoveAt(0);
				File.Delete(str);
			}
		}

		public void AddLocalFileNameInList(string file_name)
		{
			// The list is changed inside Observable.Start, which runs off the main thread. The
			// PlayerPrefs write is moved back to the main thread through ObserveOnMainThread.
			Observable.Start(() =>
			{
				LocalFileNameList.Add(file_name);
				DeleteOldFile();
			}).ObserveOnMainThread().Subscribe(_ =>
			{
				SaveLocalFileNameList();
			});
		}

        /// <summary>
        /// Writes whatever RecHotCacheBytes holds at that moment, so one of the handlers that fills
        /// the cache must have run first.
        /// </summary>
        public override void R_SaveHandler(R_Save data)
        {
            base.R_SaveHandler(data);
			string file_name = GetFullFileName(data.StageId);
			Observable.Start(() =>
			{
				try
				{
					CreateARecForder();
					File.WriteAllBytes(file_name, RecHotCacheBytes);
					return true;
				}
				catch (System.Exception e)
				{
					Debug.Log("File.WriteAllBytes error @ RecordService");
					// This failure callback runs inside the background work, while success is only
					// reported after the switch to the main thread.
					if (data.FailureCallback != null)
					{
						data.FailureCallback(e.Message);
					}
					return false;
				}
			}).ObserveOnMainThread().Subscribe(ok =>
			{
				if (ok && data.SuccessCallback != null)
				{
					data.SuccessCallback("File Saved");
				}
			});
        }
        public override void R_LoadHandler(R_Load data)
        {
            base.R_LoadHandler(data);
			string file_name = GetFullFileName(data.StageId);
			try
			{
				if (IsLocalFileExist(data.StageId))
				{
					RecHotCacheBytes = File.ReadAllBytes(file_name);
					// Decompression happens inside EZRM_LoadAsync before its own try block, so bad
					// bytes throw into the catch below.
					EZRM_LoadAsync(RecHotCacheBytes, () =>
					{
						data.SuccessCallback("File loaded: " + file_name);
					}, (broken_int) =>
					{
						data.FailureCallback("Rec data version is incompatible.");
					});
				}
				else if (data.FailureCallback != null)
				{
					data.FailureCallback("Local rec data file can not found.");
				}
			}
			catch(Exception ex)
			{
				data.FailureCallback(ex.Message);
			}
        }

		/// <summary>
		/// For the player's own record, the local file is tried first. If that fails, the record is
		/// downloaded and then published as an R_Save, so the freshly cached bytes get written to
		/// disk. Other players' records are only ever downloaded.
		/// </summary>
		public override void R_LoadSmartHandler(R_LoadSmart data)
		{
			base.R_LoadSmartHandler(data);
			if (data.IsSelf)
			{
				var local_data = new R_Load();
				local_data.StageId = data.StageId;
				local_data.SuccessCallback = data.SuccessCallback;
				local_data.FailureCallback = delegate (string le)
				{
					var cloud_data = new R_Download();
					cloud_data.StageId = data.StageId;
					cloud_data.PlayFabId = data.PlayFabId;
					cloud_data.SuccessCallback = (string s) =>
					{
						var save = new R_Save();
						save.StageId = data.StageId;
						Publish(save);
						data.SuccessCallback(s);
					};
					cloud_data.FailureCallback = delegate (string de)
					{
						data.FailureCallback("Sorry, Load local and cloud data both failed.");
					};
					Publish(cloud_data);
				};
				Publish(local_data);
			}
			else
			{
				var cloud_data = new R_Download();
				cloud_data.StageId = data.StageId;
				cloud_data.PlayFabId = data.PlayFabId;
				cloud_data.SuccessCallback = data.SuccessCallback;
				cloud_data.FailureCallback = delegate (string de)
				{
					data.FailureCallback("Sorry, Load local and cloud data both failed.");
				};
				Publish(cloud_data);
			}
		}

		public void FixReplayBug_170116()
		{
			// Runs one frame later. It reactivates every child named "PathObject4(Clone)" under
			// the replay manager's parent object, if that object exists.
			Action<Unit> bms = _ =>
			{
				GameObject GO_EZReplayManager_Parent = GameObject.Find("EZReplayM_sParent");
				if (GO_EZReplayManager_Parent != null)
				{
					for (int z = 0; z < GO_EZReplayManager_Parent.transform.childCount; z++)
					{
						var g = GO_EZReplayManager_Parent.transform.GetChild(z).gameObject;
						if (g.name == "PathObject4(Clone)")
						{
							g.SetActive(true);
						}
					}
				}
			};
			// The subscription is tied to this component's GameObject, so destroying that object
			// cancels it.
			Observable.NextFrame(FrameCountType.Update).Subscribe(bms).AddTo(this.gameObject);
		}
        #endregion

		#region 
		static public int ToRecordStageId(string stageId)
		{
			// Takes the part after the first underscore: "level_007" gives 7. A string with no
			// underscore throws.
			return int.Parse(stageId.Split('_')[1]);
		}

		static public string ToPlayFabStageId(int StageId)
		{
			return string.Format("level_{0:000}", StageId);
		}

		/// <summary>
		/// Returns LZMA-compressed bytes of the replay stream; no Base64 encoding happens here.
		/// </summary>
		public byte[] EZRM_ToBase64()
		{
			byte[] rec_data = EZReplayManager.get.saveToStream();
			byte[] compressedBytes = new byte[0];
			lzma.compressBuffer(rec_data, ref compressedBytes, true);
			return compressedBytes;
		}
		public bool EZRM_FromBase64(byte[] compressedBytes)
		{
			byte[] recordBytes = new byte[0];
			lzma.decompressBuffer(compressedBytes, ref recordBytes, true, 0);
			bool is_succ = false;
			try
			{
				EZReplayManager.get.loadFromStream(recordBytes);
				is_succ = true;
			}
			catch (Exception ex)
			{
				sylalia.E.print(new[]
				{
					"EZReplayManager.get.loadFromStream error",
					ex.Message,
					ex.StackTrace,
				}, LogTag);
				is_succ = false;
			}

			return is_succ;
		}

		/// <summary>
		/// A replay_broken_int of 0 means success. A value of 1 is passed on to failedCallback as
		/// 1, and any other value is passed on as 0. R_DownloadHandler uses exactly 1 to flag a
		/// broken replay.
		/// </summary>
		public void EZRM_LoadAsync(byte[] compressedBytes, Action successCallback, Action<int> failedCallback)
		{
			byte[] recordBytes = new byte[0];
			lzma.decompressBuffer(compressedBytes, ref recordBytes, true, 0);
			try
			{
				EZReplayManager.get.loadFromStreamAsync(recordBytes, () =>
				{
					if (EZReplayManager.Instance.replay_broken_int == 0)
					{
						successCallback();
					}
					else if (EZReplayManager.Instance.replay_broken_int == 1)
					{
						failedCallback(EZReplayManager.Instance.replay_broken_int);
					}
					else
					{
						failedCallback(0);
					}
				});
			}
			catch(Exception ex)
			{
				sylalia.E.print(new[]
				{
					"EZReplayManager.get.loadFromStream error",
					ex.Message,
					ex.StackTrace,
				}, LogTag);
				failedCallback(0);
			}
		}
		#endregion

		#region 

		/// <summary>
		/// Not read or changed by any code shown.
		/// </summary>
		public static int fix_upload_fail_count = 0;
		public byte[] RecHotCacheBytes;

        public override void R_UploadHandler(R_Upload data)
        {
            base.R_UploadHandler(data);

			// The object key combines the cached player id, the level id and a fresh GUID, so each
			// upload gets a new key.
			string PlayFabId = DSrv.CachedPlayerInfo.PlayFabId;
			string PlayFabstage_id = ToPlayFabStageId(data.StageId);
			System.Guid uuid = System.Guid.NewGuid();
			string filename = S3Service.GetFileKey(PlayFabId, PlayFabstage_id, uuid.ToString());

			S3_UploadRecFile s3_data = new S3_UploadRecFile();
			s3_data.ObjectKey = filename;
			s3_data.Data = new MemoryStream(RecHotCacheBytes);
			s3_data.SuccessCallback = (string s) =>
			{
				D_UploadRec upload_data = new D_UploadRec();
				upload_data.StageId = ToPlayFabStageId(data.StageId);
				upload_data.Data = filename;
				upload_data.SuccessCallback = data.SuccessCallback;
				upload_data.FailureCallback = data.FailureCallback;
				Publish(upload_data);
			};
			s3_data.FailureCallback = (string f) =>
			{
				data.FailureCallback("S3_UploadRecFile failed: " + f);
			};
			Publish(s3_data);
		}

		/// <summary>
		/// Handles one queued stage per call, the head of replay_need_upload. The stage leaves the
		/// queue, and the queue is saved again through ES2, only after the whole upload succeeds or
		/// when no local file exists for it.
		/// </summary>
		public override void R_FixUploadHandler(R_FixUpload data)
		{
			base.R_FixUploadHandler(data);

			if (null == DataService.instance.replay_need_upload) return;
			if (0 == DataService.instance.replay_need_upload.Count) return;

			int next_stage_id = DataService.instance.replay_need_upload[0];
			string file_name = GetFullFileName(next_stage_id);
			
			try
			{
				if (IsLocalFileExist(next_stage_id))
				{
					// The bytes come from the saved file rather than RecHotCacheBytes, so the hot
					// cache is left unchanged.
					byte[] RecBytes = File.ReadAllBytes(file_name);

					string PlayFabId = DSrv.CachedPlayerInfo.PlayFabId;
					string PlayFabstage_id = ToPlayFabStageId(next_stage_id);
					System.Guid uuid = System.Guid.NewGuid();
					string filename = S3Service.GetFileKey(PlayFabId, PlayFabstage_id, uuid.ToString());

					S3_UploadRecFile s3_data = new S3_UploadRecFile();
					s3_data.ObjectKey = filename;
					s3_data.Data = new MemoryStream(RecBytes);
					s3_data.SuccessCallback = (string s) =>
					{
						D_UploadRec upload_data = new D_UploadRec();
						upload_data.StageId = ToPlayFabStageId(next_stage_id);
						upload_data.Data = filename;
						upload_data.SuccessCallback = (string _s) =>
						{
							DataService.instance.replay_need_upload.Remove(next_stage_id);
							ES2.Save(DataService.instance.replay_need_upload, "replay_need_upload.txt");
							data.SuccessCallback(_s);
						};
						upload_data.FailureCallback = data.FailureCallback;
						Publish(upload_data);
					};
					s3_data.FailureCallback = (string f) =>
					{
						data.FailureCallback("S3_UploadRecFile failed: " + f);
					};
					Publish(s3_data);
				}
				else
				{
					DataService.instance.replay_need_upload.Remove(next_stage_id);
					ES2.Save(DataService.instance.replay_need_upload, "replay_need_upload.txt");
					data.FailureCallback("no_local_replayfile_found");
				}
			}
			catch (System.Exception e)
			{
				data.FailureCallback(e.Message);
			}
		}

		static public byte[] ReadFully(Stream input)
		{
			// The stream is copied in 16 KB chunks until Read returns 0, and the gathered bytes
			// are then returned as one array.
			byte[] buffer = new byte[16 * 1024];
			using (MemoryStream ms = new MemoryStream())
			{
				int read;
				while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
				{
					ms.Write(buffer, 0, read);
				}
				return ms.ToArray();
			}
		}

		public override void R_DownloadHandler(R_Download data)
		{
			base.R_DownloadHandler(data);

			float t0 = Time.time;

			D_DownloadRec downloadrec = new D_DownloadRec();
			downloadrec.StageId = ToPlayFabStageId(data.StageId);
			downloadrec.PlayFabId = data.PlayFabId;
			// The PlayFab step returns the S3 object key, which is then used to fetch the file
			// itself. Both steps log how long they took.
			downloadrec.SuccessCallback = rec_data =>
			{
				float t1 = Time.time;
				Debug.Log("Contact with playfab cost(s): " + (t1 - t0));
				S3_DownloadRecFile s3_download = new S3_DownloadRecFile();
				s3_download.ObjectKey = rec_data;
				s3_download.SuccessCallback = s =>
				{
					float t2 = Time.time;
					Debug.Log("Contact with S3 cost(s): " + (t2 - t1));
					// If no replay is loading when the download finishes, the bytes are dropped
					// and neither callback fires.
					if (RecordPlayService.Instance.isLoading)
					{
						byte[] recBytes = ReadFully(S3Srv.hotCacheStream);
						RecHotCacheBytes = recBytes;
						EZRM_LoadAsync(recBytes, () =>
						{
							data.SuccessCallback(rec_data);
						},
						(broken_int) =>
						{
							data.FailureCallback("EZRM_LoadAsync failed");
							if (broken_int == 1)
							{
								// The broken flag is set only when the replay manager reported 1,
								// and only after the failure callback has been called.
								S3Service.Instance.DynamoDB_AutoSetReplayBrokenFlag(data.PlayFabId, ToPlayFabStageId(data.StageId), rec_data);
							}
						});
					}
				};
				s3_download.FailureCallback = f =>
				{
					data.FailureCallback("S3_DownloadRecFile failed: " + f);
				};
				Publish(s3_download);
			};
			downloadrec.FailureCallback = data.FailureCallback;
			Publish(downloadrec);
		}

		public override void R_MakeRecordDataStringHandler(R_MakeRecordDataString data)
		{

			base.R_MakeRecordDataStringHandler(data);
			// The result is a marker string: null means compression failed and the failure has
			// already been reported, while an empty string lets the main-thread subscriber report
			// that the cache is ready.
			Observable.Start(() =>
			{
				try
				{
					RecHotCacheBytes = EZRM_ToBase64();
				}
				catch (System.Exception e)
				{
					data.FailureCallback(e.Message);
					return null;
				}
				return string.Empty;
			}).ObserveOnMainThread().Subscribe(s =>
			{
				if (s == null) return;
				data.SuccessCallback("#HotCache is ready.");
			});
		}

		public override void R_LoadFromResourceHandler(R_LoadFromResource data)
		{
			base.R_LoadFromResourceHandler(data);
			string temp_suff = GameController.GetGame().mechanismData.TIIReplaySuff;
			string ass_name = string.Format("rec_stage_{0}", temp_suff);
			string ass_type = "t3stagereplay";

            // The tutorial bundle id swaps in a "t_" prefixed asset name and uses that bundle id
            // as the asset type instead of "t3stagereplay".
            if (data.AssetBundleId == "tutorialstagereplay")
            {
                ass_name = string.Format("t_rec_stage_{0}", temp_suff);
                ass_type = data.AssetBundleId;
            }

			TextAsset ta_rec_data = AssetBundleManager.GetAssetByType<TextAsset>(ass_type, ass_name, "GameDesign");
			// The asset's raw bytes become the hot cache, so a later R_Save or R_Upload would
			// store this resource replay.
			RecHotCacheBytes = ta_rec_data.bytes;
			EZRM_LoadAsync(RecHotCacheBytes, () =>
			{
				data.SuccessCallback("File loaded: " + ass_name);
			},
			(broken_int) =>
			{
				data.FailureCallback("Rec data version is incompatible.");
			});
		}
		#endregion
	}
}
