using UnityEngine;

public class test_Awake_part2 : MonoBehaviour
{
    public GameObject button;

    /// <summary>
    /// Unity also calls Reset in the editor, where button may not be assigned yet; every other call
    /// flips the button's active state.
    /// </summary>
    public void Reset()
    {
        if (button == null)
        {
            return;
        }
        if( button.activeSelf == true)
        {
          button.SetActive(false);
        }
        else
        {
          button.SetActive(true);
        }
    }
}
