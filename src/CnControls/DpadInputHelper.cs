/*
 * Turns touches into pointer down and up events for the Dpad on the same object. The left mouse
 * button is used only when no touch began or ended this frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls {
    public class DpadInputHelper : BaseInputHelper {

        private Dpad _linkedDpad;


        protected override void Awake()
        {
            base.Awake();

            _linkedDpad = GetComponent<Dpad>();
            // Gives the Dpad a camera to fall back on when an event carries no press camera.
            _linkedDpad.CurrentEventCamera = this.UiRootCamera;
        }

        void Update()
        {
            
            // touch handling
            bool touched = false;
            for (int i = 0; i < CnInputManager.TouchCount; i++) {
                Touch touch = CnInputManager.GetTouch(i);
                PointerEventDataCache.position = touch.position;
                PointerEventDataCache.pointerId = touch.fingerId;
                if (touch.phase == TouchPhase.Began) {
             
                    _linkedDpad.OnPointerDown(PointerEventDataCache);
                    touched = true;
                    continue;
                }
                if (touch.phase == TouchPhase.Ended) {
                    _linkedDpad.OnPointerUp(PointerEventDataCache);
                    touched = true;
                    continue;
                }
            }
            // A touch that began or ended skips the mouse, so one frame never reports both. Moved
            // or stationary touches do not count.
            if (touched) return;

            // mouse input fallback handling
            PointerEventDataCache.position = Input.mousePosition;
            // Each DpadAxis records 255 as the finger on mouse down, so the mouse-up release
            // matches that press.
            PointerEventDataCache.pointerId = 255;
            if (Input.GetMouseButtonDown(0)) {

                _linkedDpad.OnPointerDown(PointerEventDataCache);
                return;
            }
            if (Input.GetMouseButtonUp(0)) {
                _linkedDpad.OnPointerUp(PointerEventDataCache);
                return;
            }

        }
    }
}
