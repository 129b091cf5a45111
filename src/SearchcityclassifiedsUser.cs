/*
 * Wraps one user record, binding the JSON "data" member to CurrentUser.
 */
using Newtonsoft.Json;

namespace Obsalin;

public class SearchcityclassifiedsUser
{
    [JsonProperty("data")]
    public SearchcityclassifiedsUserData CurrentUser { get; set; }
}
