using UnityEngine;

public class test_Awake_part2 : MonoBehaviour
{
    public GameObject button;

    /// <summary>
    /// Unity also calls Reset in the editor; every call flips the button's active state.
    /// </summary>
    public void Reset()
    {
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
