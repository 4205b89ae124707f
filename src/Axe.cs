/// <summary>
/// X, Y and Z are the axes; NbAxes comes last, so its value 3 counts them.
/// </summary>
public enum Axe
{
    X,
    Y,
    Z,
    NbAxes
}
