/*
 * Event payload that names the GUI holder and the animation sequence for the character.
 * CharacterService copies both strings onto CharacterGUIRoot unless they already match. Both
 * default to null.
 */
using RenleDor.AEX;
using UnityEngine;
using UniRx;
namespace RenleDor.AEX {
    /// <summary>
    /// RequestCharacterInGUICommand is the shareable version of the command.
    /// </summary>    
    public class RequestCharacterInGUICommandBase {
        private string _GUIHolderFlag;

        private string _AnimationSequenceFlag;

        public RequestCharacterInGUICommandBase() {
        }

        public string GUIHolderFlag {
            get {
                return _GUIHolderFlag;
            }
            set {
                _GUIHolderFlag = value;
            }
        }

        public string AnimationSequenceFlag {
            get {
                return _AnimationSequenceFlag;
            }
            set {
                _AnimationSequenceFlag = value;
            }
        }
    }
}
