using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace RenleDor.AEX
{
    public class TIISettings
    {
        private static TIISettings _instance;

        public static TIISettings Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = Load();
                }
                return _instance;
            }
        }

        // The level from which each TII key (operation or section) opens.
        public Dictionary<string, int> level_limit = new Dictionary<string, int>();

        // Each section's nodes in their order: the TII key a node opens as it begins, and whether a special command of the
        // game (not a tap) passes it.
        public Dictionary<string, List<Node>> sections = new Dictionary<string, List<Node>>();

        public class Node
        {
            public string id;
            public string key;
            public bool special;
        }

        // The TII keys a developer build starts with.
        public Dictionary<string, bool> custom_data = new Dictionary<string, bool>();

        private static TIISettings Load()
        {
            TextAsset asset = Resources.Load<TextAsset>("TIISettings");
            TIISettings settings = null;
            if (asset != null && !string.IsNullOrEmpty(asset.text))
            {
                settings = JsonConvert.DeserializeObject<TIISettings>(asset.text);
            }
            return settings ?? new TIISettings();
        }
    }
}
