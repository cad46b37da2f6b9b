/*
 * Switches which outfit GameObjects are active on an actor. Each index of the clothes array, in
 * XML order, holds one outfit's objects. ChangeClothes shows one slot and hides the rest except
 * slot 6, which AddRemoveClothes adds or removes on its own, restoring the outfit saved under
 * "myclothes" after a removal.
 */
using UnityEngine;

namespace Amnesia
{
    public class ActorClothesControl : MonoBehaviour
    {

        [Header("Clothes in XML order:")]
        public GameObjectList[] clothes;

        public GameObject[] coatRemoveObjects;

        /// <summary>
        /// For example, with eight slots and id "2", slot 2 is shown, slots 0, 1, 3, 4, 5 and 7 are
        /// hidden, and slot 6 keeps its state. An id outside the array hides every slot but 6 and
        /// shows none. Non-numeric text makes int.Parse throw.
        /// </summary>
        public void ChangeClothes(string id)
        {
            int cId = int.Parse(id);

            for (int i = 0; i < clothes.Length; i++)
            {
                if (i == cId)
                {
                    foreach (var item in clothes[cId].outfit)
                    {
                        item.SetActive(true);
                    }
                }
                else
                {
                    if (i != 6)
                    {
                        foreach (var item in clothes[i].outfit)
                        {
                            item.SetActive(false);
                        }
                    }

                }

            }
        }

        public void AddRemoveClothes(string id, bool add)
        {

            // Read up front but used only in the removal branch, falling back to "0" when no
            // outfit was saved.
            string savedID = PlayerPrefs.GetString("myclothes", "0");

            if (add)
            {
                // Only id "6" has an add case; adding any other id does nothing.
                switch (id)
                {
                    case "6":
                        // The objects in coatRemoveObjects are hidden before slot 6's outfit is
                        // shown.
                        foreach (GameObject item in coatRemoveObjects)
                        {
                            item.SetActive(false);
                        }

                        int cId = int.Parse(id);

                        for (int i = 0; i < clothes.Length; i++)
                        {
                            if (i == cId)
                            {
                                foreach (var item in clothes[cId].outfit)
                                {
                                    item.SetActive(true);
                                }
                            }
                        }
                        break;

                    default:
                        break;
                }
            }

            else
            {
                // Removal accepts any numeric id, but a slot is hidden only when the id is inside
                // the array.
                int cId = int.Parse(id);

                for (int i = 0; i < clothes.Length; i++)
                {
                    if (i == cId)
                    {
                        foreach (var item in clothes[cId].outfit)
                        {
                            item.SetActive(false);
                        }
                    }
                }

                // Re-applies the saved outfit. Because ChangeClothes leaves slot 6 untouched, a
                // removed slot 6 stays hidden even if it is the saved id.
                ChangeClothes(savedID);
            }
        }

    }
}
