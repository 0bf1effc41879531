using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace eWolfFences
{
    public class BrickWallFeature : eWolfFences.FeatureBase
    {
        public BrickWallFeature.BrickWallFeatureStyles Style;
        public float Width;
        public enum BrickWallFeatureStyles
        {
            Gap,
            HoleRound,
        }
    }
}
