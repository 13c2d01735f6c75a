/*
 * Views for a grid of saved stage records. Each RecordItemView places itself in a four-column grid
 * from its ShowIndex. When its level name arrives, it refreshes the name, the star sprite, the
 * score and a mini-map sketch of the stage. AfterBind runs the item's init command, then wires the
 * MiniMap button to the click command and to a handler that plays a sound and disables the button
 * for one second. RequestScreenView only calls its base behaviour.
 */
using UniRx;
using uFrame.MVVM.Bindings;

namespace RenleDor.AEX
{
    public class RecordItemView : RecordItemViewBase
    {
		public UnityEngine.UI.Text PrainseText;
		public UnityEngine.UI.Text LevelNameText;
		public UnityEngine.UI.Text TimeText;
		public UnityEngine.UI.Button RecordButton;
		public UnityEngine.UI.Image StarsImage;
		public UnityEngine.UI.Text ScoreText;

		private UnityEngine.Transform minmap;
		private string minMapName;

        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
			// StarsImage is looked up here because SetStarImage returns early while it is null and
			// so would never draw stars.
			StarsImage = transform.FindChild("StarsImage").GetComponent<UnityEngine.UI.Image>();
        }

        public override void AfterBind()
        {
            base.AfterBind();
			RecordItem.ExecuteInitRecordItemCmd();
			RecordButton = transform.FindChild ("MiniMap").GetComponent<UnityEngine.UI.Button> ();

			// The same button also gets the sound handler below, so one click does both.
			this.BindButtonToCommand (RecordButton, RecordItem.ClickRecordItemCmd);

			this.BindButtonToHandler (RecordButton, () => {
				DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
				// Disabling the button for one second drops repeated clicks; the timer turns it
				// back on.
				RecordButton.enabled = false;
				UniRx.Observable.Timer (System.TimeSpan.FromSeconds (1)).Subscribe (_ => {
					RecordButton.enabled = true;
				});
			});

			// Placement waits 0.1 s and uses the same formula as ShowIndexChanged. Example:
			// ShowIndex 5 gives column 5%4=1 and row 5/4=1, so the position is (15+230, -20-265) =
			// (245, -285).
			UniRx.Observable.Timer(System.TimeSpan.FromSeconds(0.1)).Subscribe(_ => {
				this.transform.rectTransform().anchoredPosition = new UnityEngine.Vector2(15+RecordItem.ShowIndex%4*230 , -20 - 265*(RecordItem.ShowIndex / 4) );
			});
			
		}

        public override void PraiseChanged(int arg1)
        {
        }

        public override void LevelNameChanged(string arg1)
        {
			// The text and its Localize component are found on the first name change. Localize is
			// added only when it is absent, so repeated calls never stack components.
			if (LevelNameText == null) {
				LevelNameText = transform.FindChild ("LevelText").GetComponent<UnityEngine.UI.Text> ();
				if (LevelNameText.GetComponent<I2.Loc.Localize>() == null) {
					var localize = LevelNameText.gameObject.AddComponent<I2.Loc.Localize> ();
					localize.SecondaryTerm = "LOC_FONT";
				}
			}
				
			LevelNameText.text = arg1;
			// Stars, score and mini-map are refreshed only from here, so they update whenever the
			// level name changes.
			SetStarImage ();
			SetScoreText ();
			SetMinMap ();
        }

		void SetMinMap(){
			// minMapName remembers which stage's sketch is shown. A new sketch is built only when
			// the stage id differs, and the old sketch is destroyed first.
			if (minMapName != RecordItem.StageInfo.StageId) {
				if (minmap != null) {
					UnityEngine.GameObject.Destroy (minmap.gameObject);
					minmap = null;
				}
				minMapName = RecordItem.StageInfo.StageId;
				minmap = LevelLoaderService.Instance.CreateSketchBoard (RecordItem.StageInfo.StageId, MiniMapSketchType.VIDEO_CENTER).transform;
				minmap.transform.SetParent (transform.FindChild ("MiniMap"));
				minmap.localScale = new UnityEngine.Vector3 (10, 10, 1);
				minmap.transform.localPosition = new UnityEngine.Vector3 (0, 0, 100);
			}
		}

		void SetScoreText(){
			if (ScoreText == null) {
				ScoreText = transform.FindChild ("ScoreText").GetComponent<UnityEngine.UI.Text> ();
			}
			// Reads the first entry of UserStatInfoList, so the list must hold at least one entry.
			ScoreText.text = RecordItem.StageInfo.UserStatInfoList [0].CurrentScore.ToString();
		}

		/// <summary>
		/// Starting at -1 means the first call with any non-negative star sum updates the image.
		/// </summary>
		private int CurrentShowStarCount = -1;

		public void SetStarImage(){
			if (StarsImage == null) {
				
				return;
			}
			// The sprite name comes from the sum. For example, MaxStar 2 plus MaxSLevel 1 loads
			// General-RateIcon-Star_3. A sum of 0 hides the image by scaling it to zero.
			int count = RecordItem.StageInfo.MaxStar + RecordItem.StageInfo.MaxSLevel;
			if (count != CurrentShowStarCount) {
				CurrentShowStarCount = count;
				if (count == 0) {
					StarsImage.transform.localScale = UnityEngine.Vector3.zero;
				} else {
					StarsImage.transform.localScale = UnityEngine.Vector3.one;
					StarsImage.sprite = AssetBundleManager.GetAssetByType ("guiimages", "General-RateIcon-Star_" + count, typeof(UnityEngine.Sprite), "default") as UnityEngine.Sprite;
					StarsImage.SetNativeSize ();
				}
			}
		}

        public override void ShowIndexChanged(int arg1)
        {
			transform.rectTransform ().anchoredPosition = new UnityEngine.Vector2 (15 + arg1 % 4 * 230, -20 - 265 * (arg1 / 4));
		}

        public override void IsUsingChanged(bool arg1)
        {
			// Hides the item by scaling it to zero instead of deactivating it.
			this.transform.localScale = arg1? UnityEngine.Vector3.one:UnityEngine.Vector3.zero;
        }
	}

    public class RequestScreenView : RequestScreenViewBase
    {
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

	}
}
