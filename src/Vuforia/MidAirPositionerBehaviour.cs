/*
 * Holds inspector-editable mid-air placement settings: an indicator object, a camera distance and
 * an event that passes a Transform when a position is confirmed.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Vuforia
{
    public class MidAirPositionerBehaviour : MonoBehaviour
    {
        [Serializable]
        public class AnchorPositionConfirmedEvent : UnityEvent<Transform>
        {
        }

        public GameObject MidAirIndicator;
        public float DistanceToCamera;
        /// <summary>
        /// Created at declaration so listeners can be added without a null check.
        /// </summary>
        public AnchorPositionConfirmedEvent OnAnchorPositionConfirmed = new AnchorPositionConfirmedEvent();
        [SerializeField] bool mDisplayAdvanced;
    }
}
