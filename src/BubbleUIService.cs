/*
 * Turns bubble events from the snail bubble manager into state on the shared BubbleUIScene view
 * model. InitBubbleUIService turns the manager's open event into a published OpenBubbleUICommand.
 * It routes the manager's close event, screen-count changes and main screen deactivation to
 * CloseBubbleUI. OpenBubbleUICommandHandler fills the view model's anchor task id, type, ignore
 * flag, icon list and message, then fires its open command. StartAnchorTask later reads the anchor
 * id stored there. Setup has to run before Instance is usable, and InitBubbleUIService needs
 * BubbleUIScene already injected.
 */
using System;
using System.Linq;
using DG.Tweening;
using uFrame.IOC;
using UniRx;

namespace RenleDor.AEX
{
    public class BubbleUIService : BubbleUIServiceBase
    {
        /// <summary>
        /// Overwritten by each Setup call, so it holds the service set up most recently; code
        /// without an injected reference reaches the service through it.
        /// </summary>
        public static BubbleUIService Instance;
        /// <summary>
        /// The same view model the system loader registers under this name; every method here reads
        /// or writes it.
        /// </summary>
        [Inject("BubbleUIScene")]
        public BubbleUISceneViewModel BubbleUIScene;

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        /// <summary>
        /// Inits the bubble UI service.
        /// </summary>
        public void InitBubbleUIService()
        {
            // The item is not shown directly: it is wrapped in an OpenBubbleUICommand and
            // published, the command type OpenBubbleUICommandHandler takes.
            PogoTools.Singleton<SnailBubbleManager>.Instance.OnOpenSnailBubble += delegate(SnailBubbleItem item)
            {
                this.Publish(new OpenBubbleUICommand
                {
                    SnailBubbleItem = item
                });
            };
            PogoTools.Singleton<SnailBubbleManager>.Instance.OnCloseSnailBubble += delegate()
            {
                CloseBubbleUI();
            };
            MenuService.Instance.OnOpenedScreenCountChanged += OnOpenedScreenCountChanged;
            MenuCommonScreenViewModel screenViewModel = MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel));
            // Where passes only false values, so only the main screen turning inactive triggers a
            // close; the IsActive check keeps a close command from firing for a bubble that is not
            // shown.
            screenViewModel.IsActiveProperty.Where(b => !b).Subscribe(_ =>
            {
                if (BubbleUIScene.IsActive)
                {
                    CloseBubbleUI();
                }
            });
        }

        /// <summary>
        /// Handles a change of the opened screen count.
        /// </summary>
        public void OnOpenedScreenCountChanged(int Count)
        {
            // One opened screen leaves the bubble up; any count above one closes an active bubble.
            // Example: a change to 2 closes it, a change back to 1 does nothing.
            if (BubbleUIScene.IsActive && Count > 1)
            {
                CloseBubbleUI();
            }
        }

        /// <summary>
        /// Joins localized names of the manager's current item's props with commas, none trailing;
        /// e.g. [MOVIE_TICKET, EXPLORER_TOOLS] gives the ticket text, a comma, then the beacon
        /// text. A prop type with no case adds no name but still adds its comma.
        /// </summary>
        private string GetPropsNameFromPropsList()
        {
            string propName = string.Empty;
            for (int i = 0; i < PogoTools.Singleton<SnailBubbleManager>.Instance.CurrentItem.PropsList.Count; i++)
            {
                switch (PogoTools.Singleton<SnailBubbleManager>.Instance.CurrentItem.PropsList[i])
                {
                    case PropsType.MOVIE_TICKET:
                        propName += I2.Loc.ScriptLocalization.Get("SG_Ticket");
                        break;
                    case PropsType.INFINITE_HEARTS:
                        propName += I2.Loc.ScriptLocalization.Get("SG_Unlimited Lives");
                        break;
                    case PropsType.EXPLORER_TOOLS:
                        propName += I2.Loc.ScriptLocalization.Get("SG_Explore Beacon");
                        break;
                }
                if (i < PogoTools.Singleton<SnailBubbleManager>.Instance.CurrentItem.PropsList.Count - 1)
                {
                    propName += ",";
                }
            }
            return propName;
        }

        /// <summary>
        /// Supplies the value for the {0} slot of the bubble message. Returning "{0}" when there is
        /// no bubble type or no matching case makes string.Format put the placeholder back, so the
        /// text stays as it was.
        /// </summary>
        private string GetPropNameFormPropType()
        {
            if (PogoTools.Singleton<SnailBubbleManager>.Instance.CurrentItem.BubbleType != null)
            {
                switch (PogoTools.Singleton<SnailBubbleManager>.Instance.CurrentItem.BubbleType.Value)
                {
                    case BubbleType.Prop:
                        return GetPropsNameFromPropsList();
                    case BubbleType.ACHIEVEMENT:
                        // The first dynamic achievement whose current level differs from its award
                        // level is the one named; its static title is a localization key.
                        string id = AchievementService.Instance.AchievementData.DynamicItems.FirstOrDefault((AchievementDynamicItem di)=>(di.CurrentLevel != di.AwardLevel)).AchievementID;
                        string title = AchievementService.Instance.AchievementData.StaticItems.FirstOrDefault((AchievementStaticItem di)=> di.AchievementID == id).Title;
                        return I2.Loc.ScriptLocalization.Get(title);
                }
            }
            return "{0}";
        }

        /// <summary>
        /// Adds the bubble icon list.
        /// </summary>
        private void AddBubbleIconList()
        {
            // Cleared first so icons of the previous bubble do not remain; one prefab name is
            // added per prop, in list order, before the view is told to rebuild.
            BubbleUIScene.IconList.Clear();
            for (int i = 0; i < PogoTools.Singleton<SnailBubbleManager>.Instance.CurrentItem.PropsList.Count; i++)
            {
                BubbleUIScene.IconList.Add(GetBubbleIconPrefabNameFormPropType(PogoTools.Singleton<SnailBubbleManager>.Instance.CurrentItem.PropsList[i]));
            }
            BubbleUIScene.ExecuteChangeIconListCmd();
        }

        /// <summary>
        /// Unmatched types yield an empty name rather than being skipped, so the icon list keeps
        /// one entry per prop.
        /// </summary>
        private string GetBubbleIconPrefabNameFormPropType(PropsType propsType)
        {
            switch (propsType)
            {
                case PropsType.MOVIE_TICKET:
                    return "BubbleIconPrefab_Ticket";
                case PropsType.INFINITE_HEARTS:
                    return "BubbleIconPrefab_Unlimited";
                case PropsType.EXPLORER_TOOLS:
                    return "BubbleIconPrefab_Explore";
                default:
                    return string.Empty;
            }
        }

        public override void OpenBubbleUICommandHandler(OpenBubbleUICommand data)
        {
            base.OpenBubbleUICommandHandler(data);
            // Stored so StartAnchorTask can start this task later.
            BubbleUIScene.AnchorTaskID = data.SnailBubbleItem.acid;
            // Type 0 gives Prompt and 1 gives Modal; any other value leaves the previous
            // BubbleUIType in place.
            switch (data.SnailBubbleItem.type)
            {
                case 0:
                    BubbleUIScene.BubbleUIType = BubbleUIType.Prompt;
                    break;
                case 1:
                    BubbleUIScene.BubbleUIType = BubbleUIType.Modal;
                    break;
            }
            BubbleUIScene.Ignore = (data.SnailBubbleItem.ignore == 1);
            BubbleUIScene.HaveImage = (!string.IsNullOrEmpty(data.SnailBubbleItem.icon));
            string msg;
            // Without a bubble type the localized message is used as is; with one, its {0} is
            // filled from the manager's CurrentItem, not from data.
            if (data.SnailBubbleItem.BubbleType == null)
            {
                msg = I2.Loc.ScriptLocalization.Get(data.SnailBubbleItem.msg);
            }
            else
            {
                msg = string.Format(I2.Loc.ScriptLocalization.Get(data.SnailBubbleItem.msg), GetPropNameFormPropType());
            }
            // Each icon gets one padding prefix in front of the message so the text starts after
            // the icons: two props add it twice, a custom icon once, and a typed bubble with a
            // null PropsList gets no icons and no padding.
            if (BubbleUIScene.HaveImage)
            {
                int num = 0;
                if (data.SnailBubbleItem.BubbleType != null)
                {
                    if (data.SnailBubbleItem.PropsList != null)
                    {
                        AddBubbleIconList();
                        num = data.SnailBubbleItem.PropsList.Count;
                    }
                }
                else
                {
                    BubbleUIScene.IconList.Clear();
                    BubbleUIScene.IconList.Add(data.SnailBubbleItem.icon);
                    BubbleUIScene.ExecuteChangeIconListCmd();
                    num = 1;
                }
                for (int i = 0; i < num; i++)
                {
                    msg = "\u3000\u3000\u3000" + msg;
                }
            }
            // Describe is set before the open command so the view opens with the new text.
            BubbleUIScene.Describe = msg;
            BubbleUIScene.ExecuteOpenBubbleCmd();
        }

        /// <summary>
        /// Closes the bubble UI.
        /// </summary>
        public void CloseBubbleUI()
        {
            BubbleUIScene.ExecuteCloseBubbleCmd();
        }

        /// <summary>
        /// Starts the anchor task.
        /// </summary>
        public void StartAnchorTask()
        {
            // A null or empty anchor id starts nothing.
            if (!string.IsNullOrEmpty(BubbleUIScene.AnchorTaskID))
            {
                TaskManager.Instance.StartAnchorTask(BubbleUIScene.AnchorTaskID);
            }
        }
    }
}
