/*
 * Empty panel; it adds no behavior to UIPanel.
 */
using Framework;
using Framework.UI;
using UnityEngine;

public class PanelNetHoldOn : UIPanel
{
 
}
