/*
 * While StartCount is set, counts pet cooldowns down once per second. It lowers CDTimeSecond on
 * every pet in the player's own and friends' fight and material lists.
 */
using UnityEngine;
using DevelopEngine;
using System.Collections.Generic;

public class PetInfoSys : MonoSingleton<PetInfoSys>
{
    public bool StartCount;
    private float nowTime;
    private void TimeChange()
    {     
        ChangeOneTypePetCD(Singleton<GameInfo>.Instance.PlayerRole.Pet_fight);
        ChangeOneTypePetCD(Singleton<GameInfo>.Instance.PlayerRole.Pet_meterial);
        ChangeOneTypePetCD(Singleton<GameInfo>.Instance.PlayerRole.Friend_pet_fight);
        ChangeOneTypePetCD(Singleton<GameInfo>.Instance.PlayerRole.Friend_pet_meterial);
    }
    void ChangeOneTypePetCD(List<PetInfo> list)
    {
        if (list.Count > 0)
        {
            foreach (PetInfo petinfo in list)
            {
                // CDTimeSecond is unsigned, so this check keeps 0 from wrapping to a huge value.
                if (petinfo.CDTimeSecond >= 1)
                {
                    petinfo.CDTimeSecond--;
                }
            }
        }
    }
	void Update ()
    {
        if (StartCount)
        {
            nowTime += Time.deltaTime;
            if (nowTime >= 1)
            {               
                // Subtracting 1 instead of zeroing keeps the leftover time. After a 2.5 s frame
                // one tick fires, and the remaining nowTime of 1.5 fires another tick on the next
                // frame.
                nowTime--;
                TimeChange();
            }
        }
	}
}
