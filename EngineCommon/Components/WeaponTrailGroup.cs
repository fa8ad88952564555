/*
 * Serializable trail settings for a weapon, one set each for the left and right side, with fade
 * times alongside the width, life and colours that TrailComponent also exposes.
 */
using System;
using UnityEngine;
using CoreSystem.Assistant;
using EngineCommon.Assistant;

namespace EngineCommon.Components
{
    [Serializable]
    public sealed class WeaponTrailInfo
    {
        public float length = 1f;
        public float lifeFactor = 1f;
        public float threshold = 0.1f;
        public float fadeinTime = 0.2f;
        public float fadeoutTime = 0.2f;
        public Color startColor = Color.white;
        public Color endColor = new Color(1f, 1f, 1f, 0f);
    }

    [Serializable]
    public sealed class WeaponsTrailInfo
    {
        public WeaponTrailInfo left = new WeaponTrailInfo();
        public WeaponTrailInfo right = new WeaponTrailInfo();
    }
}
