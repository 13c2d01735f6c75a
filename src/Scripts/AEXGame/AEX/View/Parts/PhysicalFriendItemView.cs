/*
 * Shows one selectable friend entry and keeps its toggle and the view model's IsSelect in step, in
 * both directions. Bind finds the name text in the child "PlayerName" and takes the toggle from
 * the item's own object. AfterBind then fills the widgets from the view model. When a PlayFabId
 * arrives, it publishes a picture request through DataService. On success, it puts the cached
 * picture into the icon with the shared leaderboard material and a fixed size.
 */
using UnityEngine;
using UnityEngine.UI;

using uFrame.MVVM;
using uFrame.MVVM.Bindings;

namespace RenleDor.AEX
{
    public class PhysicalFriendItemView : PhysicalFriendItemViewBase
    {
        public Text NameText;
        public Toggle SelectToggle;

        public override void NameChanged(string arg1)
        {
            // NameText is only looked up in Bind, after base.Bind(), so a change arriving while it
            // is unset is ignored.
            if (NameText == null)
                return;

            NameText.text = arg1;
        }

        public override void IsSelectChanged(bool arg1)
        {
            if (SelectToggle == null)
                return;
            SelectToggle.isOn = arg1;
        }

		protected override void InitializeViewModel(ViewModel model)
		{
			base.InitializeViewModel(model);
		}

        public override void Bind()
        {
            base.Bind();
            // Requires a child named exactly "PlayerName" carrying a Text, and a Toggle on the
            // item itself.
            NameText = transform.FindChild("PlayerName").GetComponent<Text>();
            SelectToggle = transform.GetComponent<Toggle>();

            this.BindToggleToHandler(SelectToggle, (b) => {
                // Writes only on a real change, so pushing IsSelect into the toggle doesn't set
                // the same value back.
                if (PhysicalFriendItem.IsSelect != b)
                {
                    PhysicalFriendItem.IsSelect = b;
                }
            });
        }

        /// <summary>
        /// Both widgets must already be assigned by Bind.
        /// </summary>
        public void UpdateViewData()
        {
            SelectToggle.isOn = PhysicalFriendItem.IsSelect;
            NameText.text = PhysicalFriendItem.Name;

        }
        public override void AfterBind()
        {
            base.AfterBind();

            // Visually updating the item on an existing element instead of rebinding
            this.BindToggleToHandler(SelectToggle, arg => {
                if (PhysicalFriendItem.IsSelect != arg)
                {
                    PhysicalFriendItem.IsSelect = arg;
                }
            });
            // Reapplies the current name and selection so a reused element shows its own data.
            this.UpdateViewData();
        }

        public Image icon;

        /// <summary>
        /// Finds the "PlayerIcon" child on first access and caches it in icon for later calls.
        /// </summary>
        public Image Icon {
            get
            {
                if (icon == null)
                {
                    icon = transform.FindChild("PlayerIcon").GetComponent<Image>();
                }
                return icon;
            }
        }

        public override void PlayFabIdChanged (string arg1)
		{
            // A null id sends no request.
            if (arg1 != null && Icon != null)
            {
                var data_service = DataService.instance;
                PF_RetrieveFBUserPicture cmd = new PF_RetrieveFBUserPicture();
                cmd.PlayFabId = arg1;
                // The callback's string is the key into the cached picture table; Icon is checked
                // again because the reply arrives later.
                cmd.SuccessCallback = (s) => {
                    if (Icon != null)
                    {
                        Icon.sprite = FacebookService.Instance.cached_user_picture_texs[s];
                        // Compares instance IDs so the shared material is assigned only when the
                        // icon isn't already using it.
                        if (Icon.material.GetInstanceID() != LeaderboardScreenView.IconMaterialID)
                        {
                            Icon.material = LeaderboardScreenView.IconMaterial;
                        }
                        // Keeps x, zeroes y and z of the anchored position, and sets the icon to
                        // 64 by 64.
                        Icon.rectTransform().anchoredPosition3D = new Vector3(Icon.rectTransform().anchoredPosition3D.x, 0f, 0f);
                        Icon.rectTransform().sizeDelta = new Vector2(64f, 64f);
                     }
                };
                data_service.Publish(cmd);
            }
        }
    }
}
