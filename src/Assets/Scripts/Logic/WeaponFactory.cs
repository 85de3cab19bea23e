/*
 * Picks weapons at random by weight. The constructor stores the weight map, sums its weights and
 * builds a non-melee subset with its own total. The two Get methods roll a number within a total
 * and walk the matching map until the running sum reaches it.
 */
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;

namespace Assets.Scripts.Logic {
    public class WeaponFactory {
        private Dictionary<WeaponSOAsset, float> WeaponWeightPairs;
        private Dictionary<WeaponSOAsset, float> NonMeleeWeaponWeightPairs;
        private float WeightMax;
        private float NonMeleeWeightMax;
        /// <summary>
        /// The caller's dictionary is kept by reference while the totals are computed once, so it
        /// must not change after construction.
        /// </summary>
        public WeaponFactory(Dictionary<WeaponSOAsset, float> weaponWeightPairs) {
            WeaponWeightPairs = weaponWeightPairs ?? throw new ArgumentNullException(nameof(weaponWeightPairs));
            NonMeleeWeaponWeightPairs = new Dictionary<WeaponSOAsset, float>();
            InitializeWeightMax();
        }
        /// <summary>
        /// Runs once; calling it again would throw, since the non-melee map is not cleared before
        /// Add.
        /// </summary>
        private void InitializeWeightMax() {
            WeightMax = 0;
            NonMeleeWeightMax = 0;
            foreach (KeyValuePair<WeaponSOAsset, float> weaponWeightPair in WeaponWeightPairs) {
                WeightMax += weaponWeightPair.Value;
                if (weaponWeightPair.Key.weaponType != WeaponType.Melee) {
                    NonMeleeWeaponWeightPairs.Add(weaponWeightPair.Key, weaponWeightPair.Value);
                    NonMeleeWeightMax += weaponWeightPair.Value;
                }
            }
        }
        /// <summary>
        /// Weights A=1 and B=3 give a total of 4; a roll of 2.5 passes A at 1 and returns B at 4.
        /// An empty map makes the total 0 and reaches the throw.
        /// </summary>
        public WeaponSOAsset GetRandomWeapon() {
            float RandomNumber = Random.Range(0, WeightMax);
            float WeightCounter = 0;

            foreach (KeyValuePair<WeaponSOAsset, float> weaponWeightPair in WeaponWeightPairs) {
                WeightCounter += weaponWeightPair.Value;
                if (RandomNumber <= WeightCounter) {
                    return weaponWeightPair.Key;
                }
            }
            throw new Exception("Failed to get a weapon within the weapon weights.");
        }

        public WeaponSOAsset GetRandomNonMeleeWeapon() {
            float RandomNumber = Random.Range(0, NonMeleeWeightMax);
            float WeightCounter = 0;

            foreach (KeyValuePair<WeaponSOAsset, float> weaponWeightPair in NonMeleeWeaponWeightPairs) {
                WeightCounter += weaponWeightPair.Value;
                if (RandomNumber <= WeightCounter) {
                    return weaponWeightPair.Key;
                }
            }
            throw new Exception("Failed to get a weapon within the weapon weights.");
        }
    }
}
