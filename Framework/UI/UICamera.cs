namespace Framework.UI
{
    /// <summary>
    /// Marks the camera that renders the UI.
    /// </summary>
    public class UICamera : SingletonBehaviour<UICamera>
    {
    }
}
