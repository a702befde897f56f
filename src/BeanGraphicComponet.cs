/// <summary>
/// A bean's graphics: loads its model at once and tells the caller when it is there.
/// </summary>
public class BeanGraphicComponet : GraphicComponent
{
    public void PreLoadImm(PreLoadCharDelegate dlgt, string file, System.Type type = null, string name = "default")
    {
        PreLoadChar(dlgt, file, type, name);
    }
}
