// Stand-in for the SimpleJSON library: src/ names the namespace and calls nothing from it.
namespace SimpleJSON
{
}
