/*
 * Picks a random position in a string where a one-character value occurs, or returns -1 when the
 * value is absent.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public static class StringCAPI  {

    public static int getRandomIndexWithValue(string cadena,string value)
    {
       
        if (cadena.Contains(value))
        {
            List<int> indices = new List<int>();
            for (int i =0; i<cadena.Length; i++)
            {
                if(cadena[i].ToString() == value)
                {
                    indices.Add(i); 
                }
            }
            // Range with int bounds excludes its maximum, so r is always a valid index; for
            // "010001" and "0" it picks among 0, 2, 3 and 4.
            int r = UnityEngine.Random.Range(0, indices.Count);
            return indices[r];
        }
        Debug.Log("No existe el valor " + value + " en la cadena " + cadena); 
        return -1; 
    }

}
