/*
 * Sorts a sample list of Hep objects by age in ascending order, using List.Sort with the HepRole
 * comparison.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class testSort
{
    public class Hep
    {
        public int age;
        public Hep(int i)
        {
            this.age = i;
        }
    }

    public class Example
    {
        /// <summary>
        /// Returns 1, -1 or 0 as a's age is greater than, smaller than or equal to b's, which gives
        /// ascending order.
        /// </summary>
        public static int HepRole(Hep a, Hep b)
        {
            if (a.age > b.age)
            {
                return 1;
            }
            else if (a.age < b.age)
            {
                return -1;
            }
            else if (a.age == b.age)
            {
                return 0;
            }
            else
                return b.age - a.age;
        }


        public static void Test()
        {
            List<Hep> ss= new List<Hep>();
            ss.Add(new Hep(3));
            ss.Add(new Hep(3));   
            ss.Add(new Hep(43));
            ss.Add(new Hep(5));
            ss.Add(new Hep(54));
            ss.Add(new Hep(5));
            ss.Add(new Hep(2));
            // The resulting order by age is 2, 3, 3, 5, 5, 43, 54; List.Sort is not stable, so
            // items with equal ages may swap places.
            ss.Sort(HepRole);
        }
    }


}
