using UnityEngine;

namespace RenleDor.AEX
{
    // The mark left where the player cut or deleted something: the prefab holds one effect child per command type,
    // named after the type; the mark goes away after LifeTime seconds.
    public class PlayerCMD : MonoBehaviour
    {
        public float LifeTime = 1f;

        private PlayerCMDType _Type;

        public PlayerCMDType Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
                ShowType();
            }
        }

        private void Start()
        {
            ShowType();
            Destroy(gameObject, LifeTime);
        }

        private void ShowType()
        {
            string typeName = _Type.ToString();
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i);
                child.gameObject.SetActive(child.name == typeName);
            }
        }
    }
}
