/*
 * Unity component with an empty Start, so it does no work when run.
 */
using UnityEngine;

public class TestData : MonoBehaviour
{
    private void Start()
    {
    }
}
