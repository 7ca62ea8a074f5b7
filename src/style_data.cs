/*
 * Holds a single public integer setting, card_lines, which defaults to 3.
 */
using UnityEngine;

public class style_data : MonoBehaviour
{
    public int card_lines = 3;
}
