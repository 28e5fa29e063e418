/*
 * Panel type adding no behavior beyond UIPanel.
 */
using Framework;
using Framework.UI;

public class PanelUserAgreement : UIPanel
{
    
}
