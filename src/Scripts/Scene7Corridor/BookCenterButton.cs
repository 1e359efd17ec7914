/*
 * Forwards a pointer press on the centre button to whatever handler is attached to onPress, which
 * BookGameLogic sets in its Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Scene7Corridor
{
    public class BookCenterButton : MonoBehaviour, IPointerDownHandler
    {
        public delegate void EmptyDelegate();
        public EmptyDelegate onPress;

        public void OnPointerDown(PointerEventData eventData)
        {
            onPress();
        }
    }
}
