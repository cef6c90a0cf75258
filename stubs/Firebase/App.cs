// Stand-in for the Firebase app namespace (Firebase), no vendor library here. The game only
// imports the namespace; nothing in it is called.
namespace Firebase
{
    public sealed class FirebaseApp { }
}
