using UnityEngine;

/// <summary>
/// Moves the attached camera between preset Transforms. Start snaps to the first one, and each
/// Switch_CameraPos call moves on to the next, wrapping back to the first. Start reads
/// cameraPoses[0], so the array needs at least one entry.
/// </summary>
public class cameraCtrl : MonoBehaviour
{

    public Transform[] cameraPoses;
    private Camera cam;
    private int cameraPos_current;
    private int cameraPoses_Length;

    // Start is called before the first frame update
    void Start()
    {
        cam = gameObject.GetComponent<Camera>();
        cam.transform.position = cameraPoses[0].position;
        cam.transform.rotation = cameraPoses[0].rotation;

        cameraPoses_Length = cameraPoses.Length;
    }

    public void Switch_CameraPos()
    {
        cameraPos_current = cameraPos_current + 1;
        // Example: with 3 poses, index 2 steps to 3, which resets to 0.
        if (cameraPos_current >= cameraPoses_Length)
        {
            cameraPos_current = 0;
        }
        cam.transform.position = cameraPoses[cameraPos_current].position;
        cam.transform.rotation = cameraPoses[cameraPos_current].rotation;
    }
}
