/*
 * Tip panel that adds no members to PanelTipsBase.
 */
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelTipsScore : PanelTipsBase
{

}
