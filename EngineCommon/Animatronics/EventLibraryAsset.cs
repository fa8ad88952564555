/*
 * A Unity asset that pairs an animator controller with its event library.
 */
using UnityEngine;

namespace EngineCommon.Animatronics
{
    public class EventLibraryAsset : ScriptableObject
    {
		public RuntimeAnimatorController	dataSource;
		public EventLibrary					library = new EventLibrary();
    }
}
