using UnityEngine;

/// <summary>
/// Game-wide settings shared by the UI switches and the gameplay scripts: a sound flag, a push
/// level from 1 to 3 and an explosion level from 1 to 4. Static fields keep their values across
/// scene loads. The step methods wrap around at both ends. The Formatted getters turn a level into
/// the force multiplier that the bomb, mine and push code apply.
/// </summary>
public static class staticSettingsHolder
{
    static bool Sound_status = true;
    static int Push_power = 2; // 1-0.5f, 2-1f, 3-1.5f
    /// <summary>
    /// Public, so it can also be written directly, without going through the wrapping step methods.
    /// </summary>
    public static int Explosion_power = 2;  // 1-0.5f, 2-1f, 3-1.5f, 4-2f

    public static void Change_SoundStatus()
    {
        Sound_status = !Sound_status;
    }

    public static bool Get_SoundStatus()
    {
        return Sound_status;
    }

    public static int Get_PushValue()
    {
        return Push_power;
    }

    public static float Get_PushValue_Formatted()
    {
        int push_power = Get_PushValue();
        // Starts at 0, so a level with no case would give zero push force.
        float push_power_float = 0;
        switch(push_power)
        {
            case 1:
                {
                    push_power_float = 0.5f;
                    break;
                }
            case 2:
                {
                    push_power_float = 1f;
                    break;
                }
            case 3:
                {
                    push_power_float = 1.5f;
                    break;
                }
        }
        return push_power_float;
    }

    public static void IncreasePush()
    {
        // Example: 3 wraps to 1, so pressing up again and again cycles 1, 2, 3, 1.
        if (Push_power == 3)
        {
            Push_power = 1;
        } else
        {
            Push_power++;
        }
    }

    public static void DecreasePush()
    {
        // Example: 1 wraps to 3, the mirror of IncreasePush.
        if (Push_power == 1)
        {
            Push_power = 3;
        } else
        {
            Push_power--;
        }


    }

    public static int Get_ExplosionValue()
    {
        return Explosion_power;
    }

    public static float Get_ExpValue_Formatted()
    {
        int explosion_power = Get_ExplosionValue();
        // Any level outside 1 to 4 falls through and returns 0, which cancels explosion force
        // entirely.
        float explosion_power_float = 0;
        switch (explosion_power)
        {
            case 1:
                {
                    explosion_power_float = 0.5f;
                    break;
                }
            case 2:
                {
                    explosion_power_float = 1f;
                    break;
                }
            case 3:
                {
                    explosion_power_float = 1.5f;
                    break;
                }
            case 4:
                {
                    explosion_power_float = 2f;
                    break;
                }
        }
        return explosion_power_float;
    }

    public static void IncreaseExplosion()
    {
        // Example: 4 wraps to 1, so the level cycles 1, 2, 3, 4, 1.
        if (Explosion_power == 4)
        {
            Explosion_power = 1;
        }
        else
        {
            Explosion_power++;
        }
    }

    public static void DecreaseExplosion()
    {
        // Example: 1 wraps to 4, the mirror of IncreaseExplosion.
        if (Explosion_power == 1)
        {
            Explosion_power = 4;
        }
        else
        {
            Explosion_power--;
        }


    }
}
