/*
 * Answers each command a friend root view model sends by publishing a new command of the same type
 * through the event aggregator, with no sender set here, for its subscribers to act on. Only three
 * carry data: the send and receive commands get the ids parsed from raw_playfabids, and the
 * send-list query gets the new-day flag. The other ten go out empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RenleDor.AEX
{
    // The friend system's commands sent to its root go on to FriendService, the friends named in raw_playfabids
    // ("id,id"), a new sending day forced by force_is_new_day.
    public class FriendRootController : FriendRootControllerBase
    {
        public FriendRootController()
        {
        }

        /// <summary>
        /// Splits the comma list into trimmed ids, and a null list gives an empty one. Empty
        /// entries are dropped before trimming, so a blank one is kept: "a, b,,c" gives a, b and c,
        /// while "a, ,b" gives a, an empty id and b.
        /// </summary>
        private static List<string> PlayFabIds(FriendRootViewModel viewModel)
        {
            return (viewModel.raw_playfabids ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(id => id.Trim()).ToList();
        }

        public override void SendLifes(FriendRootViewModel viewModel)
        {
            base.SendLifes(viewModel);
            // A new list is parsed on each call, so the command holds the ids as they stood when
            // the command came in.
            Publish(new SendLifesCommand() { PlayFabId = PlayFabIds(viewModel) });
        }

        public override void ReceiveLifes(FriendRootViewModel viewModel)
        {
            base.ReceiveLifes(viewModel);
            Publish(new ReceiveLifesCommand() { PlayFabId = PlayFabIds(viewModel) });
        }

        public override void GetFriendsCanBeSend(FriendRootViewModel viewModel)
        {
            base.GetFriendsCanBeSend(viewModel);
            // The flag is read at call time, and nothing here resets it afterwards.
            Publish(new GetFriendsCanBeSendCommand() { force_new_day = viewModel.force_is_new_day });
        }

        public override void GetFriendsLifeGotFrom(FriendRootViewModel viewModel)
        {
            base.GetFriendsLifeGotFrom(viewModel);
            // Like the other parameterless overrides, this one publishes a fresh empty command and
            // does not read the view model.
            Publish(new GetFriendsLifeGotFromCommand());
        }

        public override void Friend_OnSendLifesFailed(FriendRootViewModel viewModel)
        {
            base.Friend_OnSendLifesFailed(viewModel);
            Publish(new Friend_OnSendLifesFailedCommand());
        }

        public override void Friend_OnSendLifesSucceed(FriendRootViewModel viewModel)
        {
            base.Friend_OnSendLifesSucceed(viewModel);
            Publish(new Friend_OnSendLifesSucceedCommand());
        }

        public override void Friend_OnStartActiveRequest(FriendRootViewModel viewModel)
        {
            base.Friend_OnStartActiveRequest(viewModel);
            Publish(new Friend_OnStartActiveRequestCommand());
        }

        public override void Friend_OnEndActiveRequest(FriendRootViewModel viewModel)
        {
            base.Friend_OnEndActiveRequest(viewModel);
            Publish(new Friend_OnEndActiveRequestCommand());
        }

        public override void OpenFriendSystem(FriendRootViewModel viewModel)
        {
            base.OpenFriendSystem(viewModel);
            Publish(new OpenFriendSystemCommand());
        }

        public override void CloseFriendSystem(FriendRootViewModel viewModel)
        {
            base.CloseFriendSystem(viewModel);
            Publish(new CloseFriendSystemCommand());
        }

        public override void Friend_LogFriendData(FriendRootViewModel viewModel)
        {
            base.Friend_LogFriendData(viewModel);
            Publish(new Friend_LogFriendDataCommand());
        }

        public override void Friend_OnReceiveLifesSucceed(FriendRootViewModel viewModel)
        {
            base.Friend_OnReceiveLifesSucceed(viewModel);
            Publish(new Friend_OnReceiveLifesSucceedCommand());
        }

        public override void Friend_OnReceiveLifesFailed(FriendRootViewModel viewModel)
        {
            base.Friend_OnReceiveLifesFailed(viewModel);
            Publish(new Friend_OnReceiveLifesFailedCommand());
        }
    }
}
