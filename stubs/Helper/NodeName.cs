// Stand-in for the vision program's node names of the project XML (Helper.NodeName), which are not in this repository.
namespace Helper
{
    public class NodeName
    {
        private static NodeName _instance = new NodeName();

        public static NodeName Instance
        { get { return _instance; } }

        // the path of a camera's node without its number: the module appends the camera index
        public readonly string PROJECTCAM = "Project//Cam";
    }
}
