// Stand-in for XNA's GamerServices (Xbox LIVE sign-in services), which MonoGame does not have.
// The game uses none of its members, so the namespace is all there is.
namespace Microsoft.Xna.Framework.GamerServices
{
}
