using UnityEngine;
using UnityEngine.EventSystems;

// Token: 0x0200004D RID: 77
public class InputRotate : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler, IEventSystemHandler
{
    // Token: 0x06000115 RID: 277 RVA: 0x000052EA File Offset: 0x000034EA
    private void Update()
    {
        // Eases speed toward zero by the fraction deltaTime each frame, e.g. 100 becomes about
        // 98.3 at 60 fps.
        this.speed = Mathf.Lerp(this.speed, 0f, Time.deltaTime);
        this.rotateObj.transform.Rotate(Vector3.up * this.speed * Time.deltaTime);
    }

    // Token: 0x06000116 RID: 278 RVA: 0x00005326 File Offset: 0x00003526
    public void OnPointerDown(PointerEventData eventData)
    {
        this.lastPos = eventData.position;
        this.up = false;
        // A press stops any spin still easing out.
        this.speed = 0f;
    }

    // Token: 0x06000117 RID: 279 RVA: 0x00005346 File Offset: 0x00003546
    public void OnPointerUp(PointerEventData eventData)
    {
        this.up = true;
    }

    // Token: 0x06000118 RID: 280 RVA: 0x00005350 File Offset: 0x00003550
    public void OnDrag(PointerEventData eventData)
    {
        float d = Vector3.Distance(eventData.position, this.lastPos);
        // Speed is pointer travel since the last event times f, e.g. 12 pixels at f 1 gives 12
        // degrees per second.
        this.speed = d * this.f;
        // Dragging right spins negatively about the up axis, dragging left positively.
        if (eventData.position.x > this.lastPos.x)
        {
            this.speed = -this.speed;
        }
        this.lastPos = eventData.position;
    }

    // Token: 0x04000203 RID: 515
    public Transform rotateObj;

    // Token: 0x04000204 RID: 516
    public float f = 1f;

    // Token: 0x04000205 RID: 517
    private bool up;

    // Token: 0x04000206 RID: 518
    private Vector2 lastPos;

    // Token: 0x04000207 RID: 519
    private float speed = 30f;
}
