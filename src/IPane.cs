/*
 * Contract for a pane that can be shown or hidden, each call returning a float.
 */
using UnityEngine;

public interface IPane
{
    float Show();
    float Hide();
}
