/// <summary>
/// Stats of one mushroom level: how many may be installed and its skill value.
/// </summary>
public class cMushUpgrade
{
    public int _installIf;
    public float _skillvalue;

    public cMushUpgrade(int installIf, float skillvalue)
    {
        _installIf = installIf;
        _skillvalue = skillvalue;
    }
}
