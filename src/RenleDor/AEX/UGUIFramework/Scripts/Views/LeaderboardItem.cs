/*
 * Shows one leaderboard row and starts playback of its record. Awake fills any Text or button
 * reference left unset from the child of the same name and hooks the record button to PlayRecord.
 * InitItem stores an entry and writes its rank, name and score. PlayRecord finds the leaderboard
 * screen's view model through MenuService and pushes a play-record command onto it. Unfolding only
 * shows or hides the extra content object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RenleDor.AEX
{
    public class LeaderboardItem : MonoBehaviour
    {
        public Text RankText;

        public Text NameText;

        public Text ScoreText;

        public Button RecordButton;

        public GameObject UnfoldContent;

        public LeaderboardEntry Entry { get; private set; }

        public bool IsMe
        {
            // False until InitItem has set an entry.
            get { return Entry != null && Entry.IsMe; }
        }

        public bool Unfold { get; private set; }

        private void Awake()
        {
            // References set in the inspector win; the name lookup runs only for null ones.
            if (RankText == null)
            {
                RankText = FindText("Rank");
            }
            if (NameText == null)
            {
                NameText = FindText("Name");
            }
            if (ScoreText == null)
            {
                ScoreText = FindText("Score");
            }
            if (RecordButton == null)
            {
                Transform t = transform.Find("RecordButton");
                if (t != null)
                {
                    RecordButton = t.GetComponent<Button>();
                }
            }
            // Checked after the lookup, so a button found either way gets the listener.
            if (RecordButton != null)
            {
                RecordButton.onClick.AddListener(PlayRecord);
            }
        }

        private Text FindText(string childName)
        {
            Transform t = transform.Find(childName);
            // A missing child, or a child without a Text, gives null, and RefreshItem then skips
            // that field.
            return t != null ? t.GetComponent<Text>() : null;
        }

        public void InitItem(LeaderboardEntry entry)
        {
            Entry = entry;
            RefreshItem();
        }

        public void RefreshItem()
        {
            if (Entry == null)
            {
                return;
            }
            if (RankText != null)
            {
                // Position is zero-based: position 0 shows as rank 1.
                RankText.text = (Entry.Position + 1).ToString();
            }
            if (NameText != null)
            {
                // A null or empty display name falls back to the PlayFab id.
                NameText.text = !string.IsNullOrEmpty(Entry.DisplayName) ? Entry.DisplayName : Entry.PlayFabId;
            }
            if (ScoreText != null)
            {
                ScoreText.text = Entry.Score.ToString();
            }
        }

        public void SetLeaderBoardItemUnfoldState(bool unfold, bool anim)
        {
            Unfold = unfold;
            if (UnfoldContent != null)
            {
                UnfoldContent.SetActive(unfold);
            }
        }

        public Vector3 GetRecordButtonPos()
        {
            // Falls back to the row's own position when there is no record button.
            return RecordButton != null ? RecordButton.transform.position : transform.position;
        }

        public void PlayRecord()
        {
            // Returns quietly without an entry, a menu service or a leaderboard screen.
            if (Entry == null || MenuService.Instance == null)
            {
                return;
            }
            LeaderboardScreenViewModel screen = MenuService.Instance.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
            if (screen == null)
            {
                return;
            }
            screen.LeaderboardToPlayRecord.OnNext(new LeaderboardToPlayRecordCommand
            {
                Sender = screen,
                LeaderboardEntry = Entry,
                PlayfabId = Entry.PlayFabId
            });
        }
    }
}
