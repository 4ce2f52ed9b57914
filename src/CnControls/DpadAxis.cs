using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls {
    [Serializable]
    public class DpadAxis 
    {

        /// The input axis that will contain this joystick, output axis
        public VirtualAxis ContainedAxis = new VirtualAxis("Horizontal");

        public RectTransform RectTransform;
        public RectTransform TumbRectTransform;

     
        private int _pressedFingerId;
        


        private Vector2 _defaultTumbPos;



        /// <summary>
        /// Registers the pointer that pressed this axis.
        /// </summary>
        public void Press(Vector2 screenPos, Camera cam, int fingerId)
        {
            // Pressing records only the finger that owns this axis; release is matched against it.
            _pressedFingerId = fingerId;
        }

        public bool TryRelease(int pointerId)
        {
            // Only the owning pointer releases; the thumb returns to its rest position and the
            // value goes to 0.
            if (pointerId == this._pressedFingerId)
            {
                TumbRectTransform.anchoredPosition = _defaultTumbPos;
               
                // horizontal
                if (ContainedAxis.Name.ToLower().Contains("horizontal"))
                {                 
                    ContainedAxis.Value = 0.0f;
                }

                // vertical
                if (ContainedAxis.Name.ToLower().Contains("vertical"))
                {
                    ContainedAxis.Value = 0.0f;
                }

                // -1 marks the axis as free.
                _pressedFingerId = -1;

                return true;
            }

            return false;
        }

    }
}
