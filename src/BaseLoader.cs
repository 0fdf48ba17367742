/// <summary>
/// Base for loaders: load hands the raw bytes to the subclass's loadData and returns its success
/// flag.
/// </summary>
public abstract class BaseLoader
{
    public string path;

    protected BaseLoader(string path)
    {
        this.path = path;
    }

    protected abstract bool loadData(byte[] data);

    public bool load(byte[] data)
    {
        return loadData(data);
    }
}
