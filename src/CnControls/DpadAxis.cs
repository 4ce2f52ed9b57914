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
        /// Registers the pointer that pressed this axis, moves the thumb to the press and sets the
        /// value to the press's side of the rect's centre.
        /// </summary>
        public void Press(Vector2 screenPos, Camera cam, int fingerId)
        {
            // Release is matched against the finger recorded here.
            _pressedFingerId = fingerId;

            Vector2 localPoint;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(RectTransform, screenPos, cam, out localPoint);
            TumbRectTransform.anchoredPosition = localPoint;

            // horizontal
            if (ContainedAxis.Name.ToLower().Contains("horizontal"))
            {
                ContainedAxis.Value = localPoint.x > 0 ? 1.0f : -1.0f;
            }

            // vertical
            if (ContainedAxis.Name.ToLower().Contains("vertical"))
            {
                ContainedAxis.Value = localPoint.y > 0 ? 1.0f : -1.0f;
            }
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
