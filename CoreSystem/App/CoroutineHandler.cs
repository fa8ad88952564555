/*
 * Declares delegate types that produce coroutine enumerators, optionally taking one object
 * argument.
 */
using System.Collections;
using UnityEngine;

namespace CoreSystem.App
{
    public delegate IEnumerator CoroutineFunctor();
    public delegate IEnumerator CoroutineParamFunctor(object param);
}
