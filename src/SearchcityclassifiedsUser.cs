using Newtonsoft.Json;

namespace Obsalin;

public class SearchcityclassifiedsUser
{
    [JsonProperty("data")]
    public SearchcityclassifiedsUser CurrentUser { get; set; }
}
