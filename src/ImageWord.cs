/// <summary>
/// One entry of a Country's ImageList, for an image that carries text in that language. The code
/// reads none of its members.
/// </summary>
[System.Serializable]
public class ImageWord
{
}
