using UnityEngine;

namespace Amnesia
{
    /// <summary>
    /// The objects of one outfit.
    /// </summary>
    [System.Serializable]
    public class GameObjectList
    {
        public GameObject[] outfit;
    }
}
