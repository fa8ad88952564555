/*
 * Declares two delegate types: one taking an object list, one taking a camp, a handler and extra
 * arguments.
 */
using System;
using GameObj.Interfaces;

namespace GameWorld.Scene
{
    public delegate void PrevScenePrepareingObjsHandler(System.Collections.Generic.List<GameObj.BaseObject> objs);

    public delegate void ForEachCampCreatureFunc(sbyte camp, ForEachCreatureHandler handler, params Object[] parameters);
}
