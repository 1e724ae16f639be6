// The ghost flickers as the soul does, between its own see-through white and a fainter one.
public class ToggleGhostcolor : ToggleSoulcolor
{
}
