/*
 * Generic base for UI panels. On Awake it stores itself as the static Instance for its type,
 * indexes every Button, Text and Image under panelObj by name, and wires each button to
 * OnBtnClick. ShowPanel activates panelObj and writes the panel's gameState into
 * GameMgrLc.GameState, which OnBtnClick later reads to decide whether to play the click sound.
 * HidePanel and OnHideComplete deactivate panelObj, and HideAndShowFlag lets a hide be followed by
 * a show.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 面板的基类：管理面板的显示和隐藏，注册面板按钮的点击事件
/// </summary>
public class BasePanel<T> : MonoBehaviour
{
    /// <summary>
    /// Keyed by GameObject name; when names repeat, only the first component found is kept.
    /// </summary>
    protected Dictionary<string, Button> BtnDict = new Dictionary<string, Button>();
    protected Dictionary<string, Text> TxtDict = new Dictionary<string, Text>();
    protected Dictionary<string, Image> ImgDict = new Dictionary<string, Image>();

    /// <summary>
    /// 当前总动画
    /// </summary>
    protected GameObject CurrTween = null;

    /// <summary>
    /// 判断是否显示指定面板
    /// </summary>
    private bool HideAndShowFlag = false;
    /// <summary>
    /// Static on the closed generic type, so each T has its own slot; if several panels of one T
    /// wake, the last Awake wins.
    /// </summary>
    public static T Instance;
    public GameObject panelObj;

    [HideInInspector]
    public GameState gameState;

    /// <summary>
    /// 不能在start方法中获取，因为面板会先执行Awake方法再执行start方法
    /// 不能在start方法中注入监听事件因为面板会最后启用，导致按钮获取不到
    /// </summary>
    protected void Awake()
    {
        // panelObj must already be assigned when Awake runs, because the three Init methods search
        // under it.
        Instance = GetComponent<T>();
        InitButton();
        InitText();
        InitImage();
    }

    /// <summary>
    /// 给指定的动画注册事件【动画播放前、结束后】
    /// </summary>
    public virtual void InitRegTween()
    {

    }

    /// <summary>
    /// 所有按钮统一注册的事件
    /// </summary>
	/// <param name="obj"></param>
    protected virtual void OnBtnClick(GameObject obj)
    {
        // Clicks play no sound while the global state is PLAY_PANEL.
        if (GameMgrLc.GameState != GameState.PLAY_PANEL)
        {
            IAudioManager.Instance.OnBtnClick(obj);
		}
    }

    /// <summary>
    /// 动画结束时，执行的方法：留给子类去重写
    /// </summary>
    protected virtual void OnShowComplete() {

    }

    /// <summary>
    /// 动画关闭以后，执行的方法
    /// </summary>
    protected virtual void OnHideComplete() {
        //判断是否为显示和隐藏模式
        if (HideAndShowFlag)
        {
            // Cleared before ShowPanel so the next hide ends normally instead of showing again.
            HideAndShowFlag = false;
            ShowPanel();
        }
        else {
            panelObj.SetActive(false);
        }
    }


    /// <summary>
    /// 隐藏面板
    /// </summary>
    public virtual void HidePanel() {
        //判断一下是否正在执行动画
        if (CurrTween != null)
        {
            // Hiding is skipped entirely while CurrTween is set.
            return;
        }
        else {
            //判断是否为显示和隐藏模式
            if (HideAndShowFlag)
            {
                HideAndShowFlag = false;
            }
            //将物体隐藏
            panelObj.SetActive(false);
        }
    }


    /// <summary>
    /// 显示面板
    /// </summary>
    public virtual void ShowPanel() {
        panelObj.SetActive(true);

        // Every show overwrites the global state with this panel's inspector value.
        GameMgrLc.GameState = gameState;
    }

    public void HideAndShowPanel()
    {
        // Checks this component's own GameObject, not panelObj.
        if (this.gameObject.activeSelf)
        {
            //加载隐藏功能
            HideAndShowFlag = true;
            HidePanel();
        }
        else {
            ShowPanel();
        }

    }
    protected virtual void InitButton() {
        // Passing true includes inactive children, so buttons under hidden parts are registered
        // too.
        Button[] buttons = this.panelObj.transform.GetComponentsInChildren<Button>(true);
        for (int i = 0; i < buttons.Length; i++)
        {
            Button tmp = buttons[i];
            // tmp is a fresh local on each pass, so every closure sends its own button; duplicate
            // names still get listeners even though only the first is stored.
            tmp.onClick.AddListener(delegate () { OnBtnClick(tmp.gameObject); });
            //防止同一页面存在两个相同的名称
            if (!this.BtnDict.ContainsKey(tmp.name))
            {
                //将按钮存在字典中
                this.BtnDict.Add(tmp.name, tmp);
            }
        }
    }
    
    protected virtual void InitText() {
        Text[] texts = this.panelObj.transform.GetComponentsInChildren<Text>(true);
        foreach (Text item in texts)
        {
            if (!this.TxtDict.ContainsKey(item.name))
            {
                this.TxtDict.Add(item.name,item);
            }
        }
    }

    protected virtual void InitImage() {
        Image[] images = this.panelObj.transform.GetComponentsInChildren<Image>(true);
        foreach (Image item in images)
        {
            if (!this.ImgDict.ContainsKey(item.name))
            {
                this.ImgDict.Add(item.name, item);
            }
        }
    }

}
