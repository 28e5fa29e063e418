/*
 * Declares an arena sign-up panel with no behaviour beyond UIPanel.
 */
using UnityEngine;
using Framework.UI;

public class PanelArenaSignUp : UIPanel
{
}
