using UnityEngine;

namespace BaseAsset
{
    public class XMLResourcesController
    {
        /// <summary>
        /// A new instance of the prefab of that name.
        /// </summary>
        public GameObject GetIniPrefabResourceByName(string name)
        {
            return GameObject.Instantiate(Resources.Load(name, typeof(GameObject)) as GameObject);
        }
    }
}
