/// <summary>
/// Two values that mark a screen as either a full page or a popup.
/// </summary>
public enum PageType { Page,Popup}
