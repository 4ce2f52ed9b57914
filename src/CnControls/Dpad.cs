using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls 
{


    [ExecuteInEditMode]
    public class Dpad : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {


        /// Table will be composed with this axis
        public DpadAxis[] DpadAxis;


        public Camera CurrentEventCamera { get; set; }


        void Awake()
        {
            foreach (DpadAxis axis in DpadAxis)
            {
                CnInputManager.RegisterVirtualAxis(axis.ContainedAxis);
            }
        }


        /// <summary>
        /// Will iterate through each table axis, and see which axis should be pressed,
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            // Keeps the last known camera when the event carries none, as with the cache filled by
            // DpadInputHelper.
            this.CurrentEventCamera = eventData.pressEventCamera ?? this.CurrentEventCamera;

            // Every axis whose rect contains the point is pressed, so overlapping rects register
            // together.
            foreach (DpadAxis axis in DpadAxis)
            {

                if (RectTransformUtility.RectangleContainsScreenPoint(axis.RectTransform, eventData.position, this.CurrentEventCamera))
                {
                    axis.Press(eventData.position, this.CurrentEventCamera, eventData.pointerId);
                    continue;
                }

            }
        }

        /// <summary>
        /// Notifies every axis that press was released, with the pointer ID
        /// </summary>
        public void OnPointerUp(PointerEventData eventData)
        {
            // Every axis is told; only the one that recorded this pointer id resets.
            foreach (DpadAxis axis in DpadAxis)
            {
                axis.TryRelease(eventData.pointerId);
            }
        }

    }
}
