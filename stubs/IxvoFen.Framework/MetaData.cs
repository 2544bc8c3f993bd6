// Stand-in for the IxvoFen paging response.
namespace IxvoFen.Framework.Paging.Provider.Response;

public class MetaData
{
    public int CurrentPage { set; get; }
    public int TotalPages { set; get; }
    public int PageSize { set; get; }
    public int TotalCount { set; get; }
    public bool HasPrevious => CurrentPage > 1;
    public bool HasNext => CurrentPage < TotalPages;
}
