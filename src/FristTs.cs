/*
 * Pauses through the PauseViewPresenter singleton on start; the OK button destroys this object and
 * resumes from the callback passed to pauseAni.Show.
 */
using UnityEngine;
using UnityEngine.UI;

public class FristTs : MonoBehaviour
{
    public Button btnOk;

    // Start is called before the first frame update
    void Start()
    {
        btnOk.onClick.AddListener(Close);
        BasePanel<PauseViewPresenter>.Instance.Pause();
    }

    void Close()
    {
        // Unity defers Destroy until the end of the frame, so the lines below still run.
        Destroy(gameObject);
        BasePanel<PauseViewPresenter>.Instance.pauseAni.Show(() =>
        {
            BasePanel<PauseViewPresenter>.Instance.Resume();
        });
    }
}
