/// <summary>
/// How AssetBundleLoader gets its bundle; CACHED downloads it once per version.
/// </summary>
public enum BundleType
{
	CACHED
}
