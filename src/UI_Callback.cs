/// <summary>
/// Holds the parameterless Click delegate type.
/// </summary>
public class UI_Callback
{
    public delegate void Click();
}
