// Stand-in for the SimpleJSON library: LoginManager only imports its namespace.
namespace SimpleJSON
{
}
