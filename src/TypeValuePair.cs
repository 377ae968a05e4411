/// <summary>
/// A pair built by UIBuildingInformationOverlay: a skill (rType) and its summed value (rValue).
/// </summary>
public class TypeValuePair<T1, T2>
{
    public T1 rType;
    public T2 rValue;

    public TypeValuePair(T1 rType, T2 rValue)
    {
        this.rType = rType;
        this.rValue = rValue;
    }
}
