/*
 * Holds a recipe row's label texts: index 0 is shown in monster lists and index 1 in item lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class recipe_change : MonoBehaviour
{
    public List<string> texts = new List<string>();
}
