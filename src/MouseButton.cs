/// <summary>
/// マウスボタン番号（Input.GetMouseButtonDown に int で渡す）
/// </summary>
public enum MouseButton
{
    LEFT_CLICK = 0,
    RIGHT_CLICK = 1,
    MIDDLE_CLICK = 2
}
