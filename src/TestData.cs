using UnityEngine;

// Token: 0x0200002C RID: 44
public class TestData : MonoBehaviour
{
    // Token: 0x0400008D RID: 141
    private void Start()
    {
    }
}
