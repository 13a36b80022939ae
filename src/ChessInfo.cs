/*
 * Holds a piece's last recorded name and state as two strings.
 */
using UnityEngine;

public class ChessInfo
{
    public string lastName;
    public string lastState;
}
