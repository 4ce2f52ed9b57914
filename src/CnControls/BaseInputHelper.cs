/*
 * Base class for input helpers on a UI canvas. Awake builds one reusable PointerEventData and
 * looks up the canvas's world camera for subclasses.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CnControls {
    [RequireComponent(typeof (Canvas))]
    [RequireComponent(typeof (CanvasScaler))]
    public class BaseInputHelper : MonoBehaviour
    {

        [NonSerialized] protected PointerEventData PointerEventDataCache;
        [NonSerialized] protected Camera UiRootCamera;

        [NonSerialized] protected int LastFingerId = -1;

        protected virtual void Awake()
        {
            // Subclasses reuse this single object for every event they send, overwriting its
            // position and pointerId each time.
            PointerEventDataCache = new PointerEventData(FindObjectOfType<EventSystem>());
            UiRootCamera = GetComponentInParent<Canvas>().worldCamera;

            
        }

    }
}
