using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UnityEngine.UI;
using I2.Loc;
using DG.Tweening;
using DarkTonic.MasterAudio;
using Amazon;
using Amazon.CognitoIdentity;
using Amazon.DynamoDBv2;
using Amazon.DynamoDBv2.DataModel;
using Amazon.DynamoDBv2.Model;
using Amazon.Runtime;
using Debug = UnityEngine.Debug;


namespace RenleDor.AEX {
    public class VideoScreenView : VideoScreenViewBase {
        public Transform StageVideoEntryContent;
        public GameObject StageVideoButtonPrefab;
        GameObject[] stageVideoButtons = new GameObject[8];
/// <summary>
/// Called once the ViewModel has been set for this ViewBase
/// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            // This method is where you can add event handlers for when properties change
            // BindingFactories are the recommended way to react to changes throughout the project
            // Removing a handler is as simple as subscribing but replacing += with -=
        }

        private void BindEnterVideoSubScreenButton()
        {
        }

/// <summary>
/// Used to attach events and perform other binding operations
/// Called before BindingFactories and command bindings like BindCommand, and BindProperty
/// </summary>
        public override void Bind(){
            base.Bind();
            BindEnterVideoSubScreenButton();
            
        }

/// <summary>
/// Called after all the bindings have been setup
/// </summary>
        public override void AfterBind(){
            base.AfterBind();
            // This method is where you might want to add commands to BindingFactories
        }

        public override void IsActiveChanged(bool arg1) {
            base.IsActiveChanged(arg1);
            if (arg1)
            {
                VideoScreen.ExecuteUpdateVideoScreen();
            }
        }

        string GetTermName(int stage)
        {
            switch (stage)
            {
                case 0: return "LOC_StageName_Garage";
                case 1: return "LOC_StageName_DollHouse";
                case 2: return "LOC_StageName_BathRoom";
                case 3: return "LOC_StageName_Kitchen";
                case 4: return "LOC_StageName_BedRoom";
                case 5: return "LOC_StageName_Backyard";
                case 6: return "LOC_StageName_Sewer";
                case 7: return "LOC_StageName_Street";
            }

            return string.Empty;
        }

        string GetStageSpriteName(int stage)
        {
            switch (stage)
            {
                case 0: return "CenterPanel-Videos-Garage";
                case 1: return "CenterPanel-Videos-DollHouse";
                case 2: return "CenterPanel-Videos-BathRoom";
                case 3: return "CenterPanel-Videos-Kitchen";
                case 4: return "CenterPanel-Videos-BedRoom";
                case 5: return "CenterPanel-Videos-backyard";
                case 6: return "CenterPanel-Videos-sewer";
                case 7: return "CenterPanel-Videos-street";
            }

            return string.Empty;
        }

        void AddCurrentStageVideoButton(int stage)
        {
            var go = Instantiate(StageVideoButtonPrefab,StageVideoEntryContent) as GameObject;
            go.transform.localScale = Vector3.one;
            go.transform.rectTransform().anchoredPosition3D = new Vector3(106+(stage%4)*233,(stage/4)*-210-110,0.0f);
            stageVideoButtons[stage] = go;
            go.GetComponent<Image>().sprite = AssetBundleManager.GetAssetByType("guiimages", GetStageSpriteName(stage), typeof(Sprite),"Artworks") as Sprite;
            go.transform.GetChild(0).GetComponent<Text>().AddLocalize(GetTermName(stage));
            this.BindButtonToHandler(go.GetComponent<Button>(), () =>
            {
                VideoScreen.EnterSubVideoScreenCmd.OnNext(new EnterSubVideoScreenCmdCommand() {StageNumber = stage});
                MasterAudio.PlaySound("SwitchButton");
            });
        }

        public override void RemoveLockStageCountChanged(int arg1) {
            for (int i = 0; i < stageVideoButtons.Length; i++)
            {
                if (stageVideoButtons[i] != null)
                {
                    StageVideoEntryContent.GetChild(i).gameObject.SetActive(i<=arg1);
                } 
                else if (i <= arg1)
                {
                    AddCurrentStageVideoButton(i);
                }
            }
        }
    }
}
