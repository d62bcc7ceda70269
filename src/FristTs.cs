using UnityEngine;
using UnityEngine.UI;

public class FristTs : MonoBehaviour
{
    public Button btnOk;

    // Start is called before the first frame update
    void Start()
    {
        btnOk.onClick.AddListener(Close);
        PanelBase<PauseViewPresenter>.Instance.Pause();
    }

    void Close()
    {
        // Destroy is deferred, so the lines below still run.
        Destroy(gameObject);
        // Gameplay resumes only when the pause animation calls back.
        PanelBase<PauseViewPresenter>.Instance.pauseAni.Show(() =>
        {
            PanelBase<PauseViewPresenter>.Instance.Resume();
        });
    }
}
