/*
 * Keeps a process-wide food inventory that maps food id to held count. SupplementFood adds stock,
 * and ConsumeFood takes stock away only when enough is held, deleting the entry once its count
 * reaches zero.
 */
using System.Collections.Generic;

public class FoodMaterial
{
    public static Dictionary<int, int> m_FoodDic;

    static FoodMaterial()
    {
        m_FoodDic = new Dictionary<int, int>();
    }

    public static bool IsContainSpecifiedFood(int foodId)
    {
        if (m_FoodDic.ContainsKey(foodId))
        {
            return true;
        }
        return false;
    }

    public static void SupplementFood(int id, int count)
    {
        if (m_FoodDic.ContainsKey(id))
        {
            m_FoodDic[id] += count;
        }
        else
        {
            m_FoodDic.Add(id, count);
        }
    }


    public static bool ConsumeFood(int id, int count)
    {
        if (m_FoodDic.ContainsKey(id))
        {
            // With 5 held, consuming 3 leaves 2 and consuming exactly 5 removes the id. Asking for
            // 6 returns false and leaves the stock unchanged.
            if (m_FoodDic[id] > count)
            {
                m_FoodDic[id] -= count;
                return true;
            }
            else if (m_FoodDic[id] == count)
            {
                m_FoodDic[id] -= count;
                m_FoodDic.Remove(id);
                return true;
            }
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
}
