/// <summary>
/// A singleton created on first use that holds one local analytics record cache.
/// </summary>
public class AnalyticsUtil : alranix.SingletonDynamicManager<AnalyticsUtil>
{
    public alranix.AnalyticsLocal local = new alranix.AnalyticsLocal();
}
