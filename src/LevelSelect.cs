/*
 * Level-selection window. In Start, and only when the panel's mode flag matches the current mode,
 * it filters level keys from `tableName`, works out the page count, and moves `pageSelect` to the
 * page of the last played level. It then has `maker` create icons and fills each with its level
 * number, stars and lock state. Update watches `Page.nowPage` and refreshes the previous/next
 * buttons on change. Opening and closing play `WindowAnim`, and the base close runs only when the
 * hide tween finishes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using ExtensionMethods;


public class LevelSelect : GameWindowInterface
{
    public LevelListMaker maker;
    public bool isSchoolModePanel;
    public SelectType1 pageSelect;
    public Button[] prePageButtons;
    public Button[] nextPageButtons;

    private int nowPageIndex;

    [SerializeField]
    public UITween WindowAnim;

    public Image pageHintImage;
    public Sprite pageActivateSprite;
    public Sprite pageNoActivateSprite;
    public SelectType1 Page;
    public string tableName = "LevelData";
    public string containKeys = "School";
    public float offectx = 10;
    List<Image> pagelist = new List<Image>();

    void Start()
    {	// check wether is ingame ,load different scene data.
        // A panel whose isSchoolModePanel differs from the current mode skips setup entirely, so
        // each mode builds only its own panel.
        if (ModeInfo.GetSington().IsInSchoolBusMode() == isSchoolModePanel)
        {
            List<string> levelKeys = new List<string>();
            List<string> keys = Main.Sington().GetKeysBySchema(tableName);
            GDELevelDataData levelData;
            foreach (string key in keys)
            {
                Main.Sington().GetGameDate().TryGetCustom(key, out levelData);
                // && binds tighter than ||: in school-bus mode, keys without containKeys are kept;
                // otherwise keys containing it are kept.
                if (!key.Contains(containKeys) && ModeInfo.GetSington().IsInSchoolBusMode() || key.Contains(containKeys) && !ModeInfo.GetSington().IsInSchoolBusMode())          //是否去除当前关卡类型数据
                {
                    levelKeys.Add(key);
                }
            }
            //get page count
            int pageCount = Mathf.CeilToInt((float)levelKeys.Count / maker.GetPageCountPer());

            // pageCount = ceil(keys / perPage); e.g. 23 keys at 10 per page give 3 pages.
            pageSelect.maxPage = pageCount;
            // This value is overwritten straight away by the mode-specific level below.
            pageSelect.nowPage = maker.GetLevelPage(Main.Sington().GetUserData().nowlevel);
            if (ModeInfo.GetSington().IsInSchoolBusMode())
                pageSelect.nowPage = maker.GetLevelPage(Main.Sington().GetUserData().schoolLevel);
            else
                pageSelect.nowPage = maker.GetLevelPage(Main.Sington().GetUserData().professionLevel);
            Debug.Log("level keys count :" + levelKeys.Count);
            // Icons are paired with levelKeys by index.
            List<GameObject> meInfos = maker.MakeList(levelKeys.Count);
            for (int i = 0; i < meInfos.Count; i++)
            {
                GDELevelDataData myData;
                Main.Sington().GetGameDate().TryGetCustom(levelKeys[i], out myData);
                // The level number is the key minus its first 11 (or, on the school panel, 5)
                // characters, parsed as an int; a non-numeric remainder makes int.Parse throw.
                if (!isSchoolModePanel)
                    meInfos[i].GetComponent<LevelIcon>().level = int.Parse(myData.Key.Remove(0, 11));
                else
                    meInfos[i].GetComponent<LevelIcon>().level = int.Parse(myData.Key.Remove(0, 5));
                meInfos[i].GetComponent<LevelIcon>().starCount = myData.nowStars;
                // Lock state comes from isunlcok; SetUnLock also applies the star count assigned
                // just above.
                if (!myData.isunlcok)
                    meInfos[i].GetComponent<LevelIcon>().SetLock();
                else
                    meInfos[i].GetComponent<LevelIcon>().SetUnLock();
            }
            FreshPageState();
        }
    }

    public override void OpenWindow()
    {
        //关闭上次的监听
        WindowAnim.OnOver.RemoveAllListeners();

        // Listeners are cleared first, so a close callback queued earlier cannot fire after the
        // window reopens.
        base.OpenWindow();
        WindowAnim.SetShow();
        WindowAnim.Show();
    }

    public override void CloseWindow()
    {
        // base.CloseWindow runs only from the hide tween's OnOver, so the window is deactivated
        // after the animation rather than at once.
        WindowAnim.OnOver.RemoveAllListeners();
        WindowAnim.OnOver.AddListener(delegate()
        {
            base.CloseWindow();
        });
        WindowAnim.Hide();
    }

    public void Back()
    {
        CloseWindow();

    }

    /// <summary>
    /// Clones pageHintImage once for each page after the first, spaced offectx apart; e.g. offectx
    /// 10 with 3 pages gives x offsets 0, 10 and 20. Each call appends to pagelist again.
    /// </summary>
    public void CreatePageHint()
    {
        pagelist.Add(pageHintImage);
        for (int i = 1; i < Page.maxPage; i++)
        {
            Image newPointImg = GameObject.Instantiate(pageHintImage.gameObject).GetComponent<Image>();
            newPointImg.transform.parent = pageHintImage.transform.parent;
            Vector3 pos = pageHintImage.GetComponent<RectTransform>().anchoredPosition;
            newPointImg.GetComponent<RectTransform>().localScale = Vector3.one;
            pos.x += offectx * i;
            newPointImg.GetComponent<RectTransform>().anchoredPosition = pos;
            pagelist.Add(newPointImg);
        }
        pagelist[nowPageIndex].sprite = pageActivateSprite;
        pagelist[nowPageIndex].SetNativeSize();
    }
    /// <summary>
    /// Polls Page.nowPage every frame and refreshes only when it changes; FreshPageState itself
    /// reads pageSelect.
    /// </summary>
    void Update()
    {
        if (nowPageIndex != Page.nowPage)
        {
            nowPageIndex = Page.nowPage;
            FreshPageState();
        }
    }

    public void FreshPageState()
    {
        // E.g. with maxPage 3, page 0 disables the previous buttons and page 2 disables the next
        // ones; with maxPage 1 both sets are disabled.
        bool isFistPage = (pageSelect.nowPage == 0);
        bool isLastPage = (pageSelect.nowPage == pageSelect.maxPage - 1);

        SetButtonInteractable(prePageButtons, !isFistPage);
        SetButtonInteractable(nextPageButtons, !isLastPage);
    }

    private static void SetButtonInteractable(Button[] buttons, bool interactable)
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].interactable = interactable;
        }
    }
}
