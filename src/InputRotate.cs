/*
 * Spins rotateObj about its vertical axis from pointer drags: OnDrag sets a speed from drag
 * distance times f, and Update applies that speed every frame while easing it toward zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class InputRotate : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    private void Update()
    {
        // Lerping toward zero by deltaTime decays the speed gradually after a drag ends; at 60 fps
        // it keeps about 98% per frame.
        this.speed = Mathf.Lerp(this.speed, 0f, Time.deltaTime);
        this.rotateObj.transform.Rotate(Vector3.up * this.speed * Time.deltaTime);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        this.lastPos = eventData.position;
        this.up = false;
        this.speed = 0f;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        this.up = true;
    }

    public void OnDrag(PointerEventData eventData)
    {
        float d = Vector3.Distance(eventData.position, this.lastPos);
        this.speed = d * this.f;
        // Rightward drags negate the speed because the distance alone carries no direction.
        if (eventData.position.x > this.lastPos.x)
        {
            this.speed = -this.speed;
        }
        this.lastPos = eventData.position;
    }

    public Transform rotateObj;

    public float f = 1f;

    private bool up;

    private Vector2 lastPos;

    private float speed = 30f;
}
