/*
 * ScriptableObject asset pairing a SimanimLibrary with a referenced RuntimeAnimatorController.
 */
using UnityEngine;

namespace EngineCommon.Animatronics.Simanim
{
    public class SimanimLibraryAsset : ScriptableObject
    {
        public RuntimeAnimatorController dataSource = null;
        public SimanimLibrary library = new SimanimLibrary();
    }
}
