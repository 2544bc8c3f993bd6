// Stand-in for the IxvoFen paging request.
namespace IxvoFen.Framework.Paging.Provider.Request;

public class PagingParameters
{
    public int PageNumber { set; get; } = 1;
    public int PageSize { set; get; } = 5;
    public string SearchTerm { set; get; }
}
