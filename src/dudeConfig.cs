/*
 * On Start, sets the mesh material to dudeMats at the shared index in global_otherVals, which
 * Apply_RagdollMatID sets; it must fit dudeMats.
 */
using UnityEngine;

public class dudeConfig : MonoBehaviour
{
    public Material[] dudeMats;
    public SkinnedMeshRenderer meshR;


    void Start()
    {
        meshR.material = dudeMats[global_otherVals.Get_dudeMatVal()];
    }
}

public static class global_otherVals
{
    static int dudeMatVal = 0;

    public static void Set_dudeMatVal(int i)
    {
        dudeMatVal = i;
    }

    public static int Get_dudeMatVal()
    {
        return dudeMatVal;
    }
}
