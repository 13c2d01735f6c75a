// Not part of the PlayFab SDK: the in-memory PlayFab server of the run that PlayFabClientAPI talks to.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Facebook.Unity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PlayFab.ClientModels;

namespace PlayFab
{
    public static class PlayFabServer
    {
        // Stand-in only: the title data GetTitleData answers from, the server's content shipped as PlayFab/PlayFabServer.json.
        public static readonly Dictionary<string, string> TitleData = new Dictionary<string, string>();

        // Stand-in only: the title's virtual currencies, each with the balance a new player starts with (same file).
        public static readonly Dictionary<string, int> VirtualCurrencies = new Dictionary<string, int>();

        // The server's content, read once.
        static readonly JObject content = JObject.Parse(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(PlayFabServer).Assembly.Location), "PlayFab", "PlayFabServer.json")));

        static PlayFabServer() { Reset(); }

        // Stand-in only: starts the server afresh: forgets every player and signs out; the title data and the currencies are the shipped content again.
        public static void Reset()
        {
            lock (gate)
            {
                players.Clear();
                current = null;
                likes.Clear();
                buys.Clear();
                nextId = 0;
                nextStamp = 0;
                TitleData.Clear();
                VirtualCurrencies.Clear();
                foreach (var item in ((JObject)content["TitleData"]).Properties())
                    TitleData[item.Name] = item.Value.Type == JTokenType.String ? (string)item.Value : item.Value.ToString(Formatting.None);
                foreach (var item in ((JObject)content["VirtualCurrencies"]).Properties())
                    VirtualCurrencies[item.Name] = (int)item.Value;
            }
        }

        internal sealed class Record { public string Value; public DateTime LastUpdated; public UserDataPermission Permission; }
        internal sealed class Stat { public int Value; public long Stamp; }

        internal sealed class Player
        {
            public string Id, Username, Password, DisplayName;
            public string FacebookId, FacebookName;
            public DateTime? LastLogin;
            public readonly List<string> CustomIds = new List<string>();
            public readonly Dictionary<string, Record> Data = new Dictionary<string, Record>();
            public uint DataVersion;
            public readonly Dictionary<string, Stat> Stats = new Dictionary<string, Stat>();
            public readonly Dictionary<string, int> Currency = new Dictionary<string, int>();
            public readonly List<string> Friends = new List<string>();
        }

        internal sealed class Refusal : Exception
        {
            public readonly PlayFabErrorCode Code;
            public Refusal(PlayFabErrorCode code, string message) : base(message) { Code = code; }
        }

        internal static readonly object gate = new object();
        static readonly List<Player> players = new List<Player>();
        static Player current;
        // Each player's record of a stage ("playfab id/stage id"): who liked it, who bought it.
        static readonly Dictionary<string, HashSet<string>> likes = new Dictionary<string, HashSet<string>>(), buys = new Dictionary<string, HashSet<string>>();
        static long nextId, nextStamp;

        // Sign-in

        internal static LoginResult LoginWithCustomId(string customId, bool createAccount)
        {
            if (string.IsNullOrEmpty(customId)) throw new Refusal(PlayFabErrorCode.InvalidParams, "CustomId is required.");
            return SignInOrCreate(p => p.CustomIds.Contains(customId), createAccount, p => p.CustomIds.Add(customId));
        }

        // Signs in the player the sign-in names; none: a new one, given the sign-in, where createAccount asks for it.
        static LoginResult SignInOrCreate(Func<Player, bool> named, bool createAccount, Action<Player> give)
        {
            var player = players.FirstOrDefault(named);
            bool created = player == null;
            if (created && !createAccount) throw new Refusal(PlayFabErrorCode.AccountNotFound, "User not found.");
            if (created) give(player = Create());
            return SignIn(player, created);
        }

        internal static LoginResult LoginWithPlayFab(string username, string password)
        {
            var player = players.FirstOrDefault(p => p.Username != null && p.Username == username);
            if (player == null) throw new Refusal(PlayFabErrorCode.AccountNotFound, "User not found.");
            if (player.Password != password) throw new Refusal(PlayFabErrorCode.InvalidUsernameOrPassword, "Invalid username or password.");
            return SignIn(player, false);
        }

        internal static RegisterPlayFabUserResult Register(RegisterPlayFabUserRequest request)
        {
            // Only emptiness is checked here, whereas PlayFab also limits the lengths of the
            // username and the password.
            if (string.IsNullOrEmpty(request.Username) || string.IsNullOrEmpty(request.Password))
                throw new Refusal(PlayFabErrorCode.InvalidParams, "Username and Password are required.");
            if (players.Any(p => p.Username == request.Username))
                throw new Refusal(PlayFabErrorCode.UsernameNotAvailable, "Username not available.");
            if (request.DisplayName != null) CheckDisplayName(request.DisplayName, null);
            var player = Create();
            player.Username = request.Username;
            player.Password = request.Password;
            player.DisplayName = request.DisplayName;
            SignIn(player, true);
            return new RegisterPlayFabUserResult { PlayFabId = player.Id, Username = player.Username };
        }

        // Facebook: the Facebook stand-in's access token names the user.
        static AccessToken FacebookUser(string accessToken)
        {
            var user = AccessToken.Of(accessToken);
            if (user == null) throw new Refusal(PlayFabErrorCode.FacebookAPIError, "Invalid Facebook access token.");
            return user;
        }

        internal static LoginResult LoginWithFacebook(string accessToken, bool createAccount)
        {
            var user = FacebookUser(accessToken);
            return SignInOrCreate(p => p.FacebookId == user.UserId, createAccount, p => { p.FacebookId = user.UserId; p.FacebookName = user.UserName; });
        }

        internal static LinkFacebookAccountResult LinkFacebook(string accessToken)
        {
            var me = Me();
            var user = FacebookUser(accessToken);
            if (me.FacebookId != null && me.FacebookId != user.UserId)
                throw new Refusal(PlayFabErrorCode.AccountAlreadyLinked, "This player is already linked to another Facebook account.");
            if (players.Any(p => p != me && p.FacebookId == user.UserId))
                throw new Refusal(PlayFabErrorCode.LinkedAccountAlreadyClaimed, "This Facebook account is already linked to another player.");
            me.FacebookId = user.UserId;
            me.FacebookName = user.UserName;
            return new LinkFacebookAccountResult();
        }

        static UserFacebookInfo FacebookInfo(Player p)
        {
            return p.FacebookId == null ? null : new UserFacebookInfo { FacebookId = p.FacebookId, FullName = p.FacebookName };
        }

        internal static LinkCustomIDResult LinkCustomId(string customId)
        {
            var me = Me();
            if (string.IsNullOrEmpty(customId)) throw new Refusal(PlayFabErrorCode.InvalidParams, "CustomId is required.");
            if (players.Any(p => p != me && p.CustomIds.Contains(customId)))
                throw new Refusal(PlayFabErrorCode.LinkedAccountAlreadyClaimed, "This custom ID is already linked to another player.");
            if (!me.CustomIds.Contains(customId)) me.CustomIds.Add(customId);
            return new LinkCustomIDResult();
        }

        internal static UnlinkFacebookAccountResult UnlinkFacebook()
        {
            var me = Me();
            if (me.FacebookId == null) throw new Refusal(PlayFabErrorCode.AccountNotLinked, "No Facebook account is linked to this player.");
            me.FacebookId = me.FacebookName = null;
            return new UnlinkFacebookAccountResult();
        }

        // Account

        internal static UserAccountInfo AccountInfo()
        {
            var me = Me();
            return new UserAccountInfo
            {
                CustomIdInfo = me.CustomIds.Count > 0 ? new UserCustomIdInfo { CustomId = me.CustomIds[0] } : null,
                FacebookInfo = FacebookInfo(me),
                TitleInfo = new UserTitleInfo { DisplayName = me.DisplayName, LastLogin = me.LastLogin }
            };
        }

        /// <summary>
        /// Only the account info, virtual currency and user data flags are read, whereas PlayFab's
        /// request parameters can ask for more, such as title data and statistics, which are never
        /// filled here.
        /// </summary>
        internal static GetPlayerCombinedInfoResult CombinedInfo(GetPlayerCombinedInfoRequestParams ask)
        {
            var me = Me();
            ask = ask ?? new GetPlayerCombinedInfoRequestParams();
            var result = new GetPlayerCombinedInfoResult { PlayFabId = me.Id };
            if (ask.GetUserAccountInfo) result.InfoResultPayload.AccountInfo = AccountInfo();
            if (ask.GetUserVirtualCurrency) result.InfoResultPayload.UserVirtualCurrency = new Dictionary<string, int>(me.Currency);
            if (ask.GetUserData) result.InfoResultPayload.UserData = Records(me, ask.UserDataKeys, true);
            return result;
        }

        internal static UpdateUserTitleDisplayNameResult SetDisplayName(string name)
        {
            var me = Me();
            CheckDisplayName(name, me);
            me.DisplayName = name;
            return new UpdateUserTitleDisplayNameResult { DisplayName = name };
        }

        static void CheckDisplayName(string name, Player me)
        {
            if (string.IsNullOrEmpty(name) || name.Length < 3 || name.Length > 25)
                throw new Refusal(PlayFabErrorCode.InvalidParams, "DisplayName must be 3 to 25 characters.");
            if (players.Any(p => p != me && p.DisplayName == name))
                throw new Refusal(PlayFabErrorCode.NameNotAvailable, "Name not available.");
        }

        // Player data and title data

        internal static GetUserDataResult GetUserData(string playFabId, List<string> keys)
        {
            var me = Me();
            var of = string.IsNullOrEmpty(playFabId) ? me : Find(playFabId);
            return new GetUserDataResult { Data = Records(of, keys, of == me), DataVersion = of.DataVersion };
        }

        internal static UpdateUserDataResult UpdateUserData(UpdateUserDataRequest request)
        {
            var me = Me();
            var now = DateTime.UtcNow;
            bool changed = false;
            if (request.Data != null)
            {
                foreach (var item in request.Data)
                {
                    if (item.Value == null) { changed |= me.Data.Remove(item.Key); continue; }
                    me.Data[item.Key] = new Record { Value = item.Value, LastUpdated = now, Permission = request.Permission ?? UserDataPermission.Private };
                    changed = true;
                }
            }
            if (request.KeysToRemove != null)
                foreach (var key in request.KeysToRemove) changed |= me.Data.Remove(key);
            if (changed) me.DataVersion++;
            return new UpdateUserDataResult();
        }

        internal static GetTitleDataResult GetTitleData(List<string> keys)
        {
            Me();
            var data = new Dictionary<string, string>();
            foreach (var item in TitleData)
                if (keys == null || keys.Count == 0 || keys.Contains(item.Key)) data[item.Key] = item.Value;
            return new GetTitleDataResult { Data = data };
        }

        static Dictionary<string, UserDataRecord> Records(Player of, List<string> keys, bool own)
        {
            var data = new Dictionary<string, UserDataRecord>();
            foreach (var item in of.Data)
            {
                if (keys != null && keys.Count > 0 && !keys.Contains(item.Key)) continue;
                if (!own && item.Value.Permission != UserDataPermission.Public) continue;
                data[item.Key] = new UserDataRecord { Value = item.Value.Value, LastUpdated = item.Value.LastUpdated, Permission = item.Value.Permission };
            }
            return data;
        }

        // Statistics and leaderboards, built from what the players sent

        internal static UpdatePlayerStatisticsResult UpdateStatistics(List<StatisticUpdate> updates)
        {
            var me = Me();
            if (updates != null)
                foreach (var update in updates)
                {
                    if (string.IsNullOrEmpty(update.StatisticName)) throw new Refusal(PlayFabErrorCode.InvalidParams, "StatisticName is required.");
                    me.Stats[update.StatisticName] = new Stat { Value = update.Value, Stamp = ++nextStamp };
                }
            return new UpdatePlayerStatisticsResult();
        }

        internal static List<PlayerLeaderboardEntry> Leaderboard(string statistic, int start, int? max)
        {
            Me();
            // No upper limit is put on the count, whereas PlayFab caps MaxResultsCount at 100
            // entries.
            return Ranked(players, statistic).Skip(Math.Max(0, start)).Take(max ?? 10).ToList();
        }

        internal static List<PlayerLeaderboardEntry> LeaderboardAroundMe(string statistic, int? max)
        {
            var me = Me();
            var board = Ranked(players, statistic);
            int index = board.FindIndex(e => e.PlayFabId == me.Id);
            if (index < 0)
            {
                board.Add(new PlayerLeaderboardEntry { PlayFabId = me.Id, DisplayName = me.DisplayName, StatValue = 0, Position = board.Count });
                index = board.Count - 1;
            }
            int count = Math.Max(1, max ?? 10);
            int first = Math.Max(0, Math.Min(index - count / 2, board.Count - count));
            return board.Skip(first).Take(count).ToList();
        }

        internal static List<PlayerLeaderboardEntry> FriendLeaderboard(string statistic, int? max)
        {
            var me = Me();
            var circle = players.Where(p => p == me || me.Friends.Contains(p.Id));
            return Ranked(circle, statistic).Take(max ?? 10).ToList();
        }

        static List<PlayerLeaderboardEntry> Ranked(IEnumerable<Player> who, string statistic)
        {
            var board = who.Where(p => statistic != null && p.Stats.ContainsKey(statistic))
                .OrderByDescending(p => p.Stats[statistic].Value).ThenBy(p => p.Stats[statistic].Stamp)
                .Select(p => new PlayerLeaderboardEntry { PlayFabId = p.Id, DisplayName = p.DisplayName, StatValue = p.Stats[statistic].Value })
                .ToList();
            for (int i = 0; i < board.Count; i++) board[i].Position = i;
            return board;
        }

        // Friends

        internal static List<FriendInfo> Friends()
        {
            var me = Me();
            return me.Friends.Select(id => players.First(p => p.Id == id))
                .Select(p => new FriendInfo { FriendPlayFabId = p.Id, Username = p.Username, TitleDisplayName = p.DisplayName, FacebookInfo = FacebookInfo(p) })
                .ToList();
        }

        internal static AddFriendResult AddFriend(string playFabId)
        {
            var me = Me();
            var friend = Find(playFabId);
            if (friend == me) throw new Refusal(PlayFabErrorCode.InvalidParams, "A player cannot be their own friend.");
            if (me.Friends.Contains(friend.Id)) throw new Refusal(PlayFabErrorCode.UsersAlreadyFriends, "Users are already friends.");
            me.Friends.Add(friend.Id);
            return new AddFriendResult();
        }

        internal static RemoveFriendResult RemoveFriend(string playFabId)
        {
            Me().Friends.Remove(playFabId);
            return new RemoveFriendResult();
        }

        // Virtual currency

        internal static ModifyUserVirtualCurrencyResult ChangeCurrency(string code, int amount, bool subtract)
        {
            var me = Me();
            if (string.IsNullOrEmpty(code)) throw new Refusal(PlayFabErrorCode.InvalidParams, "VirtualCurrency is required.");
            if (amount < 0) throw new Refusal(PlayFabErrorCode.InvalidParams, "Amount must not be negative.");
            int balance;
            me.Currency.TryGetValue(code, out balance);
            balance += subtract ? -amount : amount;
            me.Currency[code] = balance;
            return new ModifyUserVirtualCurrencyResult { VirtualCurrency = code, Balance = balance };
        }

        // Cloud script: the title's server functions the game calls, each answering what its caller reads.

        internal static ExecuteCloudScriptResult CloudScript(string name, object parameter)
        {
            var me = Me();
            var args = parameter as JObject ?? (parameter == null ? new JObject() : JObject.FromObject(parameter));
            var answer = new JObject();
            // Each function is answered by this switch in code, whereas PlayFab runs the script
            // the title has uploaded.
            switch (name)
            {
                case "PrepareForNewUser": // a new player's balances are given when the account is made
                case "SendPushHearts":
                case "SendPushLike":
                case "SendPushWatch": // push notifications: no device to reach
                    break;
                case "SendHeart":
                {
                    // the sender's day of sending, and a heart waiting for each friend it went to
                    var to = args["receiver_playfab_ids"].ToObject<List<string>>();
                    Write(me, "friend_id_already_send_today", JsonConvert.SerializeObject(ListOf(me, "friend_id_already_send_today").Union(to)));
                    Write(me, "friend_life_send_time", args["send_time"].ToString(Formatting.None));
                    foreach (var friend in to.Select(Find))
                        Write(friend, "friend_heart_receive_from", JsonConvert.SerializeObject(ListOf(friend, "friend_heart_receive_from").Union(new[] { me.Id })));
                    break;
                }
                case "LikeRecord":
                {
                    var likers = Of(likes, (string)args["playfabId"] + "/" + (string)args["stageId"]);
                    answer["status"] = likers.Add(me.Id) ? 0 : 2;
                    answer["like"] = likers.Count;
                    break;
                }
                case "BuyRecord":
                {
                    // status 0: paid now, 1: balance too low, 2: bought before
                    var buyers = Of(buys, (string)args["playfabId"] + "/" + (string)args["stageId"]);
                    string code = (string)args["payType"];
                    int amount = (int)args["payAmount"], balance;
                    me.Currency.TryGetValue(code, out balance);
                    if (buyers.Contains(me.Id)) answer["status"] = 2;
                    else if (balance < amount) answer["status"] = 1;
                    else
                    {
                        me.Currency[code] = balance - amount;
                        buyers.Add(me.Id);
                        answer["status"] = 0;
                    }
                    break;
                }
                case "GetRecordInfoForMe":
                {
                    // ss: the record's key, "user/<playfab id>/rec/<stage id>/<file>"
                    var key = ((string)args["ss"]).Split('/');
                    answer["is_like"] = Of(likes, key[1] + "/" + key[3]).Contains(me.Id);
                    answer["is_buy"] = Of(buys, key[1] + "/" + key[3]).Contains(me.Id);
                    break;
                }
                case "SetPlayerStatNeg":
                {
                    // a score with no record behind it sinks below every real one
                    Find((string)args["PlayFabId"]).Stats[(string)args["StatisticName"]] = new Stat { Value = -1, Stamp = ++nextStamp };
                    break;
                }
                default:
                    return new ExecuteCloudScriptResult { Error = new ScriptExecutionError { Message = "No cloud script function named " + name + "." } };
            }
            return new ExecuteCloudScriptResult { FunctionResult = answer };
        }

        static HashSet<string> Of(Dictionary<string, HashSet<string>> records, string key)
        {
            HashSet<string> who;
            if (!records.TryGetValue(key, out who)) records[key] = who = new HashSet<string>();
            return who;
        }

        static List<string> ListOf(Player player, string key)
        {
            Record record;
            return player.Data.TryGetValue(key, out record) ? JsonConvert.DeserializeObject<List<string>>(record.Value) : new List<string>();
        }

        static void Write(Player player, string key, string value)
        {
            player.Data[key] = new Record { Value = value, LastUpdated = DateTime.UtcNow, Permission = UserDataPermission.Private };
            player.DataVersion++;
        }

        // Players

        static Player Create()
        {
            var player = new Player { Id = (0x5EED000000000000L + ++nextId).ToString("X16") };
            foreach (var currency in VirtualCurrencies) player.Currency[currency.Key] = currency.Value;
            players.Add(player);
            return player;
        }

        static LoginResult SignIn(Player player, bool created)
        {
            current = player;
            player.LastLogin = DateTime.UtcNow;
            return new LoginResult { PlayFabId = player.Id, NewlyCreated = created };
        }

        static Player Me()
        {
            if (current == null) throw new Refusal(PlayFabErrorCode.NotAuthenticated, "Must be logged in to call this method.");
            return current;
        }

        static Player Find(string playFabId)
        {
            var player = players.FirstOrDefault(p => p.Id == playFabId);
            if (player == null) throw new Refusal(PlayFabErrorCode.AccountNotFound, "Player " + playFabId + " not found.");
            return player;
        }
    }
}
