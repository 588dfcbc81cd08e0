/*
 * Drives a tabbed selection panel. Activate flips a set of buttons and the panel itself, and
 * SelectPlane_ActNum shows the tab whose index is stored in localSet.vkladkaNum while the panel is
 * visible. SelectPlane_ReActNum switches to another tab, writing the new index into localSet and
 * currActionID and updating the title from selectTableNames. List_secondSel_next hides the tab
 * currActionID points to.
 */
using UnityEngine;
using UnityEngine.UI;

public class Button_menu_activation : MonoBehaviour
{
    public GameObject[] Buttons_to_manipulate;
    public GameObject selectPlane;
    [Header("Массив вкладок с кнопками")]
    public GameObject[] SelectPlanes;
    public string[] selectTableNames;
    public Text selTableName;
    [Header("Массивы ВТОРЫХ и посл. вкладок с кнопками")]
    public GameObject[] selTable_Objects;
    int currActionID;

    int selTable_Objects_count;
    int selTable_SecondList_curr = 0;

    public local_scSettings localSet;
    void Start()
    {
        selTable_Objects_count = selTable_Objects.Length;
    }


    public void Activate()
    {
        foreach (GameObject go in Buttons_to_manipulate)
        {
            // Each object flips its own flag, so buttons that start in opposite states stay
            // opposite.
            go.SetActive(!go.activeSelf);
        }
        selectPlane.SetActive(!selectPlane.activeSelf);
    }

    public void SelectPlane_ActNum()
    {
        if (selectPlane.activeSelf)
            SelectPlanes[localSet.vkladkaNum].SetActive(true);
    }

    public void SelectPlane_ReActNum(int i)
    {
        // The old tab is hidden before the index changes; i must be valid for SelectPlanes and
        // selectTableNames, e.g. i = 2 needs at least three entries in each.
        SelectPlanes[localSet.vkladkaNum].SetActive(false);
        localSet.vkladkaNum = i;
        SelectPlanes[localSet.vkladkaNum].SetActive(true);

        currActionID = i;
        UI_setup_TableName();
        // Switching tabs restarts the second-list position at 0.
        selTable_SecondList_curr = 0;
    }

    public void UI_setup_TableName()
    {
        selTableName.text = selectTableNames[currActionID];
    }

    /// <summary>
    /// Returns true when next lies outside 0..countAll, e.g. countAll 4: next -1 or 5 gives true, 0
    /// to 4 give false.
    /// </summary>
    private bool activateMain(int countAll, int next)
    {
        if (next < 0) return true;
        
        
        if (next > countAll) return true;

        return false;
    }


        private void DeactivateMain(GameObject currMainSel)
    {
        if (currMainSel.activeSelf)
                {
                    currMainSel.SetActive(false);
                }
    }

    public void List_secondSel_next()
    {
        // currActionID is 0 until SelectPlane_ReActNum first runs, so the first tab is hidden by
        // default.
        DeactivateMain(SelectPlanes[currActionID]);
        #region это то, на что можно забить
        bool GOASync = false;
    switch (currActionID)
    {   
        case 0:
        GOASync = !activateMain (selTable_Objects.Length, selTable_SecondList_curr+1);
        break;
            
    }  
        #endregion
    }
}
