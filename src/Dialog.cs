/*
 * A component holding only the on flag that Host reports for each dialog.
 */
using UnityEngine;

public class Dialog : MonoBehaviour
{
    public bool on;
}
