/*
 * Keeps the friend "lives" (hearts) feature in step with PlayFab: it works out which friends can
 * still be sent a heart today, sends hearts through the SendHeart cloud script, and records which
 * friends' hearts the player has collected in user data. All shared state lives in FriendData, and
 * each command handler refreshes or edits it, so the data is only current after the matching Get
 * handler has succeeded. Every PlayFab call registers an id in ActiveRequestIDs, and its callback
 * only acts if that id is still present. Closing the system clears the list, so replies that
 * arrive late are dropped. The Friend_On* commands tell listeners about outcomes and about the
 * request count reaching or leaving zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PlayFab;
using PlayFab.ClientModels;
using RenleDor.AEX;
using UnityEngine;
using Newtonsoft.Json;
using uFrame.IOC;

namespace RenleDor.AEX
{
    public class FriendService : FriendServiceBase
    {
        /// <summary>
        /// Injected by the container; SendLifesHandler reads the sender's PlayFabId from it.
        /// </summary>
        [Inject]
        public DataService DSrv;

        /// <summary>
        /// Injected clock that supplies every send time and the current day used for the daily
        /// reset.
        /// </summary>
        [Inject]
        public TimeService TSrv;

        /// <summary>
        /// Working copy of friend state that the handlers overwrite or filter. It is null until
        /// Init runs through OpenFriendSystemHandler.
        /// </summary>
        public FriendData FriendData;
        /// <summary>
        /// Set from the DataVersion of the last GetUserData reply in either Get handler.
        /// </summary>
        public int DataVersion;
        /// <summary>
        /// Ids of PlayFab calls still in flight. A callback whose id is gone, because the system
        /// was closed or the id was already removed, does nothing.
        /// </summary>
        public List<string> ActiveRequestIDs;
        /// <summary>
        /// Gate checked at the start of the send, receive and both Get handlers; while false they
        /// return without any request.
        /// </summary>
        public bool IsOpen;

        /// <summary>
        /// User-data key holding a JSON list of PlayFab ids already sent a heart in the current
        /// day.
        /// </summary>
        private string PlayFabIdsAlreadySendTodayKey = "friend_id_already_send_today";
        /// <summary>
        /// User-data key holding the JSON-serialised DateTime of the last send, compared by
        /// calendar day.
        /// </summary>
        private string LifeSendTimeKey = "friend_life_send_time";
        /// <summary>
        /// User-data key holding a JSON list of friend ids whose hearts are waiting to be
        /// collected.
        /// </summary>
        private string FriendHeartReceiveFromKey = "friend_heart_receive_from";

        public FriendService() : base()
        {
        }

        /// <summary>
        /// Registers a new in-flight request under a fresh GUID and returns it for the callbacks to
        /// check. Friend_OnStartActiveRequestCommand is published only when the list goes from
        /// empty to one.
        /// </summary>
        public string AddARID()
        {
            if (ActiveRequestIDs.Count == 0)
            {
                Publish(new Friend_OnStartActiveRequestCommand());
            }
            string arid = System.Guid.NewGuid().ToString();
            ActiveRequestIDs.Add(arid);
            return arid;
        }

        public bool HasARID(string arid)
        {
            return ActiveRequestIDs.Contains(arid);
        }
        /// <summary>
        /// Returns false if the id was never added or was already removed, which lets callbacks act
        /// once only. Friend_OnEndActiveRequestCommand is published only when a real removal
        /// empties the list.
        /// </summary>
        public bool RemoveARID(string arid)
        {
            bool remove_success = ActiveRequestIDs.Remove(arid);
            if (remove_success && (ActiveRequestIDs.Count == 0))
            {
                Publish(new Friend_OnEndActiveRequestCommand());
            }
            return remove_success;
        }

        public override void OpenFriendSystemHandler(OpenFriendSystemCommand data)
        {
            base.OpenFriendSystemHandler(data);
            IsOpen = true;
            // Init builds new lists and a fresh ActiveRequestIDs, so reopening drops any earlier
            // state and any pending request ids.
            Init();
        }

        public override void CloseFriendSystemHandler(CloseFriendSystemCommand data)
        {
            base.CloseFriendSystemHandler(data);
            IsOpen = false;
            // Clearing the ids makes every pending callback ignore its reply. No end command is
            // published here, because the clear bypasses RemoveARID.
            ActiveRequestIDs.Clear();
        }

        public override void Setup()
        {
            base.Setup();
        }

        /// <summary>
        /// Must run before any handler touches FriendData or ActiveRequestIDs.
        /// </summary>
        public void Init()
        {
            FriendData = new FriendData();
            FriendData.FriendsForSend = new List<FriendUser>();
            FriendData.FriendsForReceive = new List<FriendUser>();
            FriendData.PlayFabIdsAlreadySendToday = new List<string>();
            ActiveRequestIDs = new List<string>();
        }

        public override void SendLifesHandler(SendLifesCommand data)
        {
            base.SendLifesHandler(data);

            if (!IsOpen)
            {
                return;
            }

            // Anonymous object passed as the SendHeart parameters; data.PlayFabId is a collection
            // of receiver ids.
            var sendLifesParams = new
            {
                sender_playfab_id = DSrv.UserCommonInfo.PlayFabId,
                receiver_playfab_ids = data.PlayFabId,
                send_time = TSrv.GetCurrentTime(),
                item_id = "item_id_life_1",
                remark = "remark"
            };
            // JSON snapshot taken before the local edits below, so a failed send can restore
            // FriendData exactly as it was.
            string friend_data_bak = JsonConvert.SerializeObject(FriendData);
            // Optimistic update that drops the chosen receivers from FriendsForSend at once. For
            // example, with FriendsForSend [A, B, C] and a send to [B], the list becomes [A, C]
            // and B is appended to PlayFabIdsAlreadySendToday.
            FriendData.FriendsForSend = FriendData.FriendsForSend.Where(fu => !data.PlayFabId.Contains(fu.PlayFabId)).ToList();
            FriendData.PlayFabIdsAlreadySendToday.AddRange(data.PlayFabId);
            FriendData.SendTime = TSrv.GetCurrentTime();
            string arid = AddARID();
            // Rollback path shared by both failure callbacks. It restores the snapshot, then asks
            // the server for the sendable friends again, and publishes the failed command whether
            // or not that refresh works.
            Action sendFailed = () =>
            {
                this.FriendData = JsonConvert.DeserializeObject<FriendData>(friend_data_bak);
                Publish(new GetFriendsCanBeSendCommand()
                {
                    SuccessCallback = () => { Publish(new Friend_OnSendLifesFailedCommand()); },
                    ErrorCallback = (string e) => {
                        UnityEngine.Debug.LogFormat("GetFriendsCanBeSendCommand: cloud script not found.");
                        Publish(new Friend_OnSendLifesFailedCommand());
                    }
                });
                // The arid is removed only after the refresh command has been published, which
                // ends this send's tracking.
                RemoveARID(arid);
            };
            PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest()
            {
                FunctionName = "SendHeart",
                FunctionParameter = sendLifesParams
            }, run_res =>
            {
                // A CloudScript run can reach the success callback yet carry a script error, so
                // that case is also treated as a failed send.
                if (run_res.Error != null)
                {
                    UnityEngine.Debug.Log("ExecuteCloudScript err:" + run_res.Error.Message + "\n" + run_res.Error.StackTrace);
                    if (HasARID(arid))
                    {
                        sendFailed();
                    }
                }
                else
                {
                    // HasARID guards against a closed system, and RemoveARID's result makes sure
                    // the succeed command is published at most once.
                    if (HasARID(arid) && RemoveARID(arid))
                    {
                        Publish(new Friend_OnSendLifesSucceedCommand());
                    }
                    // The push notification is sent after success is already reported. Its outcome
                    // is only logged and it is not tracked in ActiveRequestIDs.
                    var sendPushHearts = new
                    {
                        message = "send push hearts message",
                        subject = "send push hearts subject",
                        receiver_playfab_ids = data.PlayFabId
                    };
                    PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest()
                    {
                        FunctionName = "SendPushHearts",
                        FunctionParameter = sendPushHearts
                    }, _sph_res =>
                    {
                        if (_sph_res.Error != null)
                        {
                            Debug.Log("ExecuteCloudScript.SendPushHearts err:" + _sph_res.Error.Message + "\n" + _sph_res.Error.StackTrace);
                        }
                    }, _sph_err =>
                    {
                        Debug.Log("ExecuteCloudScript.SendPushHearts.err:" + _sph_err.ErrorMessage + "\n" + _sph_err.ErrorDetails);
                    });
                }
            }, run_err =>
            {
                // Transport or API failure. Nothing is logged or rolled back if the system was
                // closed meanwhile.
                if (HasARID(arid))
                {
                    UnityEngine.Debug.LogFormat("SendHeart err: {0},\n {1},\n {2}", run_err.Error, run_err.ErrorMessage, run_err.ErrorDetails);
                    sendFailed();
                }
            });
        }

        /// <summary>
        /// Unlike the other handlers, the base handler is called at the end here, after the
        /// requests have been issued.
        /// </summary>
        public override void ReceiveLifesHandler(ReceiveLifesCommand data)
        {
            if (!IsOpen)
            {
                return;
            }

            // Counts how many pending entries match the collected ids. For example,
            // FriendsForReceive [A, B, C] with ids [A, C] gives heart_count 2 and leaves [B]. Ids
            // not in the list add nothing.
            int heart_count = this.FriendData.FriendsForReceive.Where(fu => data.PlayFabId.Contains(fu.PlayFabId)).Count();
            this.FriendData.FriendsForReceive = this.FriendData.FriendsForReceive.Where(fu => !data.PlayFabId.Contains(fu.PlayFabId)).ToList();
            // With nothing left, the key is deleted rather than written as an empty list. The
            // local list is already trimmed before the server answers, and a failure does not
            // restore it.
            if (this.FriendData.FriendsForReceive.Count == 0)
            {
                string arid = AddARID();
                PlayFabClientAPI.UpdateUserData(new UpdateUserDataRequest()
                {
                    KeysToRemove = new List<string> { FriendHeartReceiveFromKey }
                }, result =>
                {
                    if (RemoveARID(arid))
                    {
                        Publish(new Friend_OnReceiveLifesSucceedCommand()
                        {
                            heart_count = heart_count
                        });
                    }
                }, error =>
                {
                    if (RemoveARID(arid))
                    {
                        Publish(new Friend_OnReceiveLifesFailedCommand());
                    }
                });
            }
            else
            {
                // Writes the remaining ids, for example ["B"] from the example above, back under
                // the receive key as a JSON array.
                var friend_ids = this.FriendData.FriendsForReceive.Select(fu => fu.PlayFabId).ToList();
                var data_ = new Dictionary<string, string>();
                data_.Add(FriendHeartReceiveFromKey, Newtonsoft.Json.JsonConvert.SerializeObject(friend_ids));
                string arid = AddARID();
                PlayFabClientAPI.UpdateUserData(new UpdateUserDataRequest()
                {
                    Data = data_
                }, result =>
                {
                    if (RemoveARID(arid))
                    {
                        Publish(new Friend_OnReceiveLifesSucceedCommand()
                        {
                            heart_count = heart_count
                        });
                    }
                }, error =>
                {
                    if (RemoveARID(arid))
                    {
                        Publish(new Friend_OnReceiveLifesFailedCommand());
                    }
                });
            }
            base.ReceiveLifesHandler(data);
        }

        /// <summary>
        /// Compares year, month and day only, so 23:59 and 00:01 on the next day count as different
        /// days.
        /// </summary>
        private bool IsTheSameDay(DateTime d1, DateTime d2)
        {
            return new DateTime(d1.Year, d1.Month, d1.Day) == new DateTime(d2.Year, d2.Month, d2.Day);
        }

        public override void GetFriendsCanBeSendHandler(GetFriendsCanBeSendCommand data)
        {
            if (!IsOpen)
            {
                return;
            }
            // The base handler runs after the IsOpen check here, so it is skipped while the system
            // is closed.
            base.GetFriendsCanBeSendHandler(data);
            string arid = AddARID();
            PlayFabClientAPI.GetUserData(new GetUserDataRequest()
            {
                Keys = new List<string> { LifeSendTimeKey, PlayFabIdsAlreadySendTodayKey }
            }, result =>
            {
                if (HasARID(arid))
                {
                    UserDataRecord outData;
                    // A missing key means nothing was sent yet, shown by DateTime.MinValue, which
                    // also skips the daily reset below.
                    if (result.Data.TryGetValue(LifeSendTimeKey, out outData))
                    {
                        this.FriendData.SendTime = Newtonsoft.Json.JsonConvert.DeserializeObject<DateTime>(outData.Value);
                    }
                    else
                    {
                        this.FriendData.SendTime = DateTime.MinValue;
                    }
                    if (result.Data.TryGetValue(PlayFabIdsAlreadySendTodayKey, out outData))
                    {
                        this.FriendData.PlayFabIdsAlreadySendToday = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(outData.Value);
                    }
                    else
                    {
                        this.FriendData.PlayFabIdsAlreadySendToday = new List<string>();
                    }
                    this.DataVersion = Convert.ToInt32(result.DataVersion);
                    var current_date = TSrv.GetCurrentTime();
                    // The reset runs only when a send time exists and it is from another day than
                    // now, or when the caller forces it.
                    if (this.FriendData.SendTime != DateTime.MinValue)
                    {
                        if ((!IsTheSameDay(this.FriendData.SendTime, current_date)) || data.force_new_day)
                        {
                            // Clears the list locally and deletes both keys on the server, then
                            // reissues this command with force_new_day false. The reissued command
                            // reads the now-missing keys, gets MinValue, and so cannot reset
                            // again.
                            this.FriendData.PlayFabIdsAlreadySendToday = new List<string>();
                            this.FriendData.SendTime = TSrv.GetCurrentTime();
                            // arid3 is added before arid is removed at the return below, so the
                            // count never touches zero between the two calls.
                            string arid3 = AddARID();
                            PlayFabClientAPI.UpdateUserData(new UpdateUserDataRequest()
                            {
                                KeysToRemove = new List<string> { PlayFabIdsAlreadySendTodayKey, LifeSendTimeKey }
                            }, r2 =>
                            {
                                if (HasARID(arid3))
                                {
                                    Publish(new GetFriendsCanBeSendCommand()
                                    {
                                        SuccessCallback = data.SuccessCallback,
                                        ErrorCallback = data.ErrorCallback,
                                        force_new_day = false,
                                    });
                                    // The reissue is published before arid3 is removed, and the
                                    // caller's callbacks travel with the new command instead of
                                    // being called here.
                                    RemoveARID(arid3);
                                }
                            },  e2 => {
                                // On failure the caller gets the error directly and FriendData
                                // keeps the locally reset values.
                                if (RemoveARID(arid3) && (data.ErrorCallback != null))
                                {
                                    data.ErrorCallback("UpdateUserData: reset already send today: " + e2.ErrorMessage);
                                }
                            });
                            RemoveARID(arid);
                            return;
                        }
                    }
                    // Same handover as above: the friends-list request is registered before the
                    // user-data request is released.
                    string arid2 = AddARID();
                    RemoveARID(arid);
                    PlayFabClientAPI.GetFriendsList(new GetFriendsListRequest() { IncludeFacebookFriends = true },
                        (getFriendsListResult) =>
                        {
                            if (RemoveARID(arid2))
                            {
                                // Sendable friends are the whole friend list, Facebook friends
                                // included, minus those already sent today. For example, friends
                                // [A, B, C] with [B] already sent gives [A, C].
                                this.FriendData.FriendsForSend = getFriendsListResult.Friends
                                .Where(friendInfo => !this.FriendData.PlayFabIdsAlreadySendToday.Exists(playFabIdAlreadySend => playFabIdAlreadySend == friendInfo.FriendPlayFabId))
                                .Select((friendInfo) =>
                                {
                                    var fu = new FriendUser();
                                    fu.PlayFabId = friendInfo.FriendPlayFabId;
                                    fu.DisplayName = friendInfo.TitleDisplayName;
                                    return fu;
                                })
                                .ToList();
                                UnityEngine.Debug.LogFormat("FriendData.FriendsForSend = {0}", Newtonsoft.Json.JsonConvert.SerializeObject(this.FriendData.FriendsForSend));
                                if (data.SuccessCallback != null)
                                {
                                    data.SuccessCallback();
                                }
                            }
                        },
                        (getFriendsListResultError) => {
                            if (RemoveARID(arid2))
                            {
                                UnityEngine.Debug.LogErrorFormat("GetFriendsCanBeSendHandler GetFriendsList: {0} | {1}", getFriendsListResultError, getFriendsListResultError.ErrorMessage);
                                if (data.ErrorCallback != null)
                                {
                                    data.ErrorCallback(getFriendsListResultError.ErrorMessage);
                                }
                            }
                        });
                }
            },
            error => {
                // Uses RemoveARID instead of HasARID, so the error callback runs only if this
                // request was still tracked.
                if (RemoveARID(arid))
                {
                    UnityEngine.Debug.LogErrorFormat("GetFriendsCanBeSendHandler GetUserData: {0} | {1}", error, error.ErrorMessage);
                    if (data.ErrorCallback != null)
                    {
                        data.ErrorCallback(error.ErrorMessage);
                    }
                }
            });
        }

        /// <summary>
        /// Rebuilds FriendsForReceive from the stored receive-from ids, keeping only ids that are
        /// still in the friend list.
        /// </summary>
        public override void GetFriendsLifeGotFromHandler(GetFriendsLifeGotFromCommand data)
        {
            if (!IsOpen)
            {
                return;
            }
            string arid = AddARID();
            PlayFabClientAPI.GetUserData(new GetUserDataRequest()
            {
                Keys = new List<string> { FriendHeartReceiveFromKey }
            }, result =>
            {
                if (HasARID(arid))
                {
                    UserDataRecord outData;
                    List<string> receive_from_ids;
                    if (result.Data.TryGetValue(FriendHeartReceiveFromKey, out outData))
                    {
                        // Without the key, the list is empty, so FriendsForReceive ends up empty
                        // after the friends list arrives.
                        receive_from_ids = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(outData.Value);
                    }
                    else
                    {
                        receive_from_ids = new List<string>();
                    }
                    this.DataVersion = Convert.ToInt32(result.DataVersion);

                    // Registered before the user-data id is released, so no end-of-activity
                    // command fires between the two requests.
                    string arid2 = AddARID();
                    RemoveARID(arid);
                    PlayFabClientAPI.GetFriendsList(new GetFriendsListRequest() { IncludeFacebookFriends = true },
                        getFriendsListResult =>
                        {
                            if (RemoveARID(arid2))
                            {
                                // Ids in the stored list that are not friends any more are dropped
                                // here. They stay in user data until ReceiveLifesHandler next
                                // rewrites the key.
                                this.FriendData.FriendsForReceive = getFriendsListResult.Friends
                                .Where(friendInfo => receive_from_ids.Contains(friendInfo.FriendPlayFabId))
                                .Select((System.Func<PlayFab.ClientModels.FriendInfo, FriendUser>)((friendInfo) =>
                                {
                                    var fu = new FriendUser();
                                    fu.PlayFabId = friendInfo.FriendPlayFabId;
                                    fu.DisplayName = friendInfo.TitleDisplayName;
                                    return fu;
                                }))
                                .ToList();
                                UnityEngine.Debug.LogFormat("FriendData.FriendsForReceive = {0}", Newtonsoft.Json.JsonConvert.SerializeObject(this.FriendData.FriendsForReceive));
                                if (data.SuccessCallback != null)
                                {
                                    data.SuccessCallback();
                                }
                            }
                        },
                        (getFriendsListResultError) => {
                            if (RemoveARID(arid2))
                            {
                                UnityEngine.Debug.LogErrorFormat("GetFriendsLifeGotFromHandler GetFriendsList: {0} | {1}", getFriendsListResultError, getFriendsListResultError.ErrorMessage);
                                if (data.ErrorCallback != null)
                                {
                                    data.ErrorCallback(getFriendsListResultError.ErrorMessage);
                                }
                            }
                        });
                }
            },
            error =>
            {
                if (RemoveARID(arid))
                {
                    UnityEngine.Debug.LogErrorFormat("GetFriendsLifeGotFromHandler GetUserData: {0} | {1}", error, error.ErrorMessage);
                    if (data.ErrorCallback != null)
                    {
                        data.ErrorCallback(error.ErrorMessage);
                    }
                }
            });
            // The base handler runs right after the request is issued, before any reply arrives,
            // and also runs when the GetUserData call fails.
            base.GetFriendsLifeGotFromHandler(data);
        }

        public override void Friend_OnStartActiveRequestHandler(Friend_OnStartActiveRequestCommand data)
        {
            base.Friend_OnStartActiveRequestHandler(data);
            // Logs the count at the moment the first id was added, normally 1.
            UnityEngine.Debug.LogFormat("Friend_OnStartActiveRequestHandler: " + ActiveRequestIDs.Count);
        }

        public override void Friend_OnEndActiveRequestHandler(Friend_OnEndActiveRequestCommand data)
        {
            base.Friend_OnEndActiveRequestHandler(data);
            // Logs the count after the last removal, normally 0.
            UnityEngine.Debug.LogFormat("Friend_OnEndActiveRequestHandler: " + ActiveRequestIDs.Count);
        }

        public override void Friend_LogFriendDataHandler(Friend_LogFriendDataCommand data)
        {
            base.Friend_LogFriendDataHandler(data);
            // Dumps the whole FriendData as indented JSON for debugging.
            UnityEngine.Debug.LogFormat("FriendData:\n{0}", Newtonsoft.Json.JsonConvert.SerializeObject(FriendData, Formatting.Indented));
        }

        public override void Friend_OnSendLifesFailedHandler(Friend_OnSendLifesFailedCommand data)
        {
            base.Friend_OnSendLifesFailedHandler(data);
            UnityEngine.Debug.LogFormat("Friend_OnSendLifesFailedHandler");
        }

        public override void Friend_OnSendLifesSucceedHandler(Friend_OnSendLifesSucceedCommand data)
        {
            base.Friend_OnSendLifesSucceedHandler(data);
            UnityEngine.Debug.LogFormat("Friend_OnSendLifesSucceedHandler");
        }

        public override void Friend_OnReceiveLifesFailedHandler(Friend_OnReceiveLifesFailedCommand data)
        {
            base.Friend_OnReceiveLifesFailedHandler(data);
            UnityEngine.Debug.LogFormat("Friend_OnReceiveLifesFailedHandler");
        }

        public override void Friend_OnReceiveLifesSucceedHandler(Friend_OnReceiveLifesSucceedCommand data)
        {
            base.Friend_OnReceiveLifesSucceedHandler(data);
            // heart_count is the number computed in ReceiveLifesHandler before the list was
            // trimmed.
            UnityEngine.Debug.LogFormat("Friend_OnReceiveLifesSucceedHandler: (heart_count: {0})", data.heart_count);
        }
    }
}
