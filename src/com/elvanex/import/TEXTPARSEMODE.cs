namespace com.elvanex.import
{
	/// <summary>
	/// What a text file holds: data and annotation, data only, or annotation only.
	/// </summary>
	public enum TEXTPARSEMODE {FULL, DATAONLY, ANNOTATIONONLY}
}
