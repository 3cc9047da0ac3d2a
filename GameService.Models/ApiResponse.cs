/*
 * Generic envelope carrying a payload of type T with paging fields and a photo service URL.
 */
using System;

namespace GameService.Models
{
    [Serializable]
    public class ApiResponse<T>
    {
        public Int32 TotalRecord { get; set; }
        public T Items { get; set; }
        public String PhotoServiceURL { get; set; }
        public int CurrentPage { get; set; }
        public int PageSize { get; set; }
    }
}
