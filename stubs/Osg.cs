// Stand-in for the OpenSceneGraph .NET wrapper (namespace osg): a scene graph of nodes that
// osgDB reads from and writes to COLLADA (.dae) files, with the "xmlAttributes" plugin string
// embedded as XML under <extra>; VRML2 (.wrl) files are read too. Group files are a
// MatrixTransform over a ProxyNode written as <node id="_group_proxy_">, one child element per
// proxy child (sid first) holding <instance_node url="..."/>. Viewer, cameras and state are a
// plain stand-in of the renderer; LibManagerHelper.GeneratePreviewImage writes a PNG.
namespace osg
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    public static class osg
    {
        public static double DegreesToRadians(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }
    }

    public abstract class Referenced
    {
        private int count;

        public int referenceCount()
        {
            return count;
        }

        public void @ref()
        {
            count++;
        }

        /// <summary>
        /// Here the count only goes down and stops at zero. In OpenSceneGraph, unref deletes the
        /// object once its count reaches zero.
        /// </summary>
        public void unref()
        {
            if (count > 0)
            {
                count--;
            }
        }
    }

    public class Options : Referenced
    {
        private readonly Dictionary<string, string> data = new Dictionary<string, string>();

        public string getPluginStringData(string name)
        {
            string value;
            return data.TryGetValue(name, out value) ? value : string.Empty;
        }

        public void setPluginStringData(string name, string value)
        {
            data[name] = value ?? string.Empty;
        }
    }

    public class OptionsRef : IDisposable
    {
        private Options options;

        public OptionsRef(Options options)
        {
            this.options = options;
            options?.@ref();
        }

        public Options get()
        {
            return options;
        }

        public string getPluginStringData(string name)
        {
            return options.getPluginStringData(name);
        }

        public void setPluginStringData(string name, string value)
        {
            options.setPluginStringData(name, value);
        }

        public void Dispose()
        {
            options?.unref();
            options = null;
        }
    }

    public class NodeRef : IDisposable
    {
        private Node node;

        public NodeRef(Node node)
        {
            this.node = node;
            node?.@ref();
        }

        public Node get()
        {
            return node;
        }

        public void Dispose()
        {
            node?.unref();
            node = null;
        }
    }

    public class Node : Referenced, IDisposable
    {
        private StateSet stateSet;

        /// <summary>The COLLADA &lt;node&gt; this node was read from (its transforms and geometry).</summary>
        internal XElement Source;

        /// <summary>The library_* sections of the document it was read from.</summary>
        internal List<XElement> Libraries = new List<XElement>();

        public string Name { get; private set; } = string.Empty;

        public void setName(string name)
        {
            Name = name ?? string.Empty;
        }

        public virtual Group asGroup()
        {
            return null;
        }

        public virtual Transform asTransform()
        {
            return null;
        }

        public StateSet getOrCreateStateSet()
        {
            return stateSet ?? (stateSet = new StateSet());
        }

        public void Dispose()
        {
        }
    }

    public class Group : Node
    {
        protected readonly List<Node> children = new List<Node>();

        public override Group asGroup()
        {
            return this;
        }

        public virtual ProxyNode asProxyNode()
        {
            return null;
        }

        public virtual bool addChild(Node child)
        {
            if (child == null)
            {
                return false;
            }
            child.@ref();
            children.Add(child);
            return true;
        }

        public Node getChild(uint index)
        {
            return index < children.Count ? children[(int)index] : null;
        }

        public uint getNumChildren()
        {
            return (uint)children.Count;
        }

        public virtual bool removeChild(uint index)
        {
            if (index >= children.Count)
            {
                return false;
            }
            children[(int)index].unref();
            children.RemoveAt((int)index);
            return true;
        }

        public bool setChild(uint index, Node child)
        {
            if (index >= children.Count || child == null)
            {
                return false;
            }
            child.@ref();
            children[(int)index].unref();
            children[(int)index] = child;
            return true;
        }

        internal IEnumerable<Node> Children
        {
            get { return children; }
        }
    }

    public class Transform : Group
    {
        public override Transform asTransform()
        {
            return this;
        }

        public virtual MatrixTransform asMatrixTransform()
        {
            return null;
        }
    }

    public class MatrixTransform : Transform
    {
        public Matrixd Matrix { get; private set; } = new Matrixd();

        public override MatrixTransform asMatrixTransform()
        {
            return this;
        }

        public void setMatrix(Matrixd matrix)
        {
            Matrix = matrix;
        }
    }

    public class ProxyNode : Group
    {
        private readonly List<string> fileNames = new List<string>();

        public enum LoadingExternalReferenceMode
        {
            LOAD_IMMEDIATELY,
            DEFER_LOADING_TO_DATABASE_PAGER,
            NO_AUTOMATIC_LOADING,
        }

        public LoadingExternalReferenceMode Mode { get; private set; }

        public override ProxyNode asProxyNode()
        {
            return this;
        }

        public void setLoadingExternalReferenceMode(LoadingExternalReferenceMode mode)
        {
            Mode = mode;
        }

        public override bool addChild(Node child)
        {
            return addChild(child, string.Empty);
        }

        public bool addChild(Node child, string fileName)
        {
            if (!base.addChild(child))
            {
                return false;
            }
            fileNames.Add(fileName ?? string.Empty);
            return true;
        }

        public string getFileName(uint index)
        {
            return index < fileNames.Count ? fileNames[(int)index] : string.Empty;
        }

        public override bool removeChild(uint index)
        {
            if (!base.removeChild(index))
            {
                return false;
            }
            fileNames.RemoveAt((int)index);
            return true;
        }
    }

    public class Vec3f
    {
        public Vec3f(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public float X { get; }

        public float Y { get; }

        public float Z { get; }
    }

    /// <summary>A 4x4 matrix, row vectors as in OpenSceneGraph (v' = v * M).</summary>
    public class Matrixd
    {
        internal double[,] M = Identity();

        public void makeTranslate(double x, double y, double z)
        {
            M = Identity();
            M[3, 0] = x;
            M[3, 1] = y;
            M[3, 2] = z;
        }

        public void makeScale(double x, double y, double z)
        {
            M = Identity();
            M[0, 0] = x;
            M[1, 1] = y;
            M[2, 2] = z;
        }

        public void makeRotate(double angle1, Vec3f axis1, double angle2, Vec3f axis2, double angle3, Vec3f axis3)
        {
            M = Multiply(Multiply(Rotation(angle1, axis1), Rotation(angle2, axis2)), Rotation(angle3, axis3));
        }

        public void mult(Matrixd left, Matrixd right)
        {
            M = Multiply(left.M, right.M);
        }

        internal string ToColladaText()
        {
            // COLLADA stores column vectors, row by row: the transpose of this matrix.
            List<string> values = new List<string>();
            for (int row = 0; row < 4; row++)
            {
                for (int col = 0; col < 4; col++)
                {
                    values.Add(M[col, row].ToString("R", System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            return string.Join(" ", values);
        }

        internal static Matrixd FromColladaText(string text)
        {
            Matrixd matrix = new Matrixd();
            double[] values = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                .Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            if (values.Length == 16)
            {
                for (int i = 0; i < 16; i++)
                {
                    matrix.M[i % 4, i / 4] = values[i];
                }
            }
            return matrix;
        }

        private static double[,] Identity()
        {
            double[,] m = new double[4, 4];
            for (int i = 0; i < 4; i++)
            {
                m[i, i] = 1;
            }
            return m;
        }

        private static double[,] Rotation(double angle, Vec3f axis)
        {
            double length = Math.Sqrt(axis.X * axis.X + axis.Y * axis.Y + axis.Z * axis.Z);
            double[,] m = Identity();
            if (length == 0)
            {
                return m;
            }
            double x = axis.X / length, y = axis.Y / length, z = axis.Z / length;
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            m[0, 0] = t * x * x + c; m[0, 1] = t * x * y + s * z; m[0, 2] = t * x * z - s * y;
            m[1, 0] = t * x * y - s * z; m[1, 1] = t * y * y + c; m[1, 2] = t * y * z + s * x;
            m[2, 0] = t * x * z + s * y; m[2, 1] = t * y * z - s * x; m[2, 2] = t * z * z + c;
            return m;
        }

        private static double[,] Multiply(double[,] a, double[,] b)
        {
            double[,] m = new double[4, 4];
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    for (int k = 0; k < 4; k++)
                    {
                        m[i, j] += a[i, k] * b[k, j];
                    }
                }
            }
            return m;
        }
    }

    public class StateAttribute
    {
        public enum Type
        {
            TEXTURE,
            POLYGONMODE,
        }

        internal virtual Type AttributeType
        {
            get { return Type.TEXTURE; }
        }
    }

    public class PolygonMode : StateAttribute
    {
        public enum Face
        {
            FRONT,
            BACK,
            FRONT_AND_BACK,
        }

        public enum Mode
        {
            POINT,
            LINE,
            FILL,
        }

        public Mode CurrentMode { get; private set; } = Mode.FILL;

        internal override Type AttributeType
        {
            get { return Type.POLYGONMODE; }
        }

        /// <summary>
        /// The face argument is ignored, so one mode covers every face. OpenSceneGraph's
        /// PolygonMode keeps front and back modes separately.
        /// </summary>
        public void setMode(Face face, Mode mode)
        {
            CurrentMode = mode;
        }
    }

    public class StateSet
    {
        private readonly Dictionary<StateAttribute.Type, StateAttribute> attributes = new Dictionary<StateAttribute.Type, StateAttribute>();

        public StateAttribute getAttribute(StateAttribute.Type type)
        {
            StateAttribute attribute;
            return attributes.TryGetValue(type, out attribute) ? attribute : null;
        }

        public void setAttribute(StateAttribute attribute)
        {
            attributes[attribute.AttributeType] = attribute;
        }
    }

    public class Viewport
    {
        /// <summary>
        /// The x and y origin are dropped and only the size is kept, whereas OpenSceneGraph's
        /// Viewport stores all four values.
        /// </summary>
        public void setViewport(double x, double y, double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; private set; }

        public double Height { get; private set; }
    }

    public class Camera
    {
        public Viewport Viewport { get; private set; }

        public void setViewport(Viewport viewport)
        {
            Viewport = viewport;
        }

        /// <summary>
        /// The empty body leaves the camera's projection unchanged, whereas OpenSceneGraph sets a
        /// perspective projection matrix from these values.
        /// </summary>
        public void setProjectionMatrixAsPerspective(double fovy, double aspectRatio, double zNear, double zFar)
        {
        }
    }

    public class Cameras : List<Camera>
    {
    }

    /// <summary>The renderer stand-in: it keeps the scene and renders nothing.</summary>
    public class Viewer
    {
        private readonly Camera camera = new Camera();

        public Node SceneData { get; private set; }

        public int WindowHandle { get; internal set; }

        public void setSceneData(Node node)
        {
            SceneData = node;
        }

        public void getCameras(Cameras cameras, bool onlyActive)
        {
            if (cameras != null)
            {
                cameras.Clear();
                cameras.Add(camera);
            }
        }

        /// <summary>
        /// The empty body renders nothing, whereas OpenSceneGraph's frame runs the update, cull and
        /// draw passes.
        /// </summary>
        public void frame()
        {
        }
    }

    public static class LibManagerHelper
    {
        public static void SetupView(Viewer viewer, int hwnd)
        {
            viewer.WindowHandle = hwnd;
        }

        /// <summary>Writes a PNG of the asked size: a box per geometry node of the scene.</summary>
        public static void GeneratePreviewImage(Viewer viewer, Node node, string path, int width, int height)
        {
            int leaves = CountLeaves(node);
            using (Bitmap bitmap = new Bitmap(width, height))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                int cells = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(leaves)));
                float size = (float)width / cells;
                for (int i = 0; i < leaves; i++)
                {
                    graphics.FillRectangle(Brushes.SteelBlue, (i % cells) * size + size / 8, (i / cells) * size * height / width + size / 8, size * 3 / 4, size * 3 / 4 * height / width);
                }
                bitmap.Save(path, ImageFormat.Png);
            }
        }

        private static int CountLeaves(Node node)
        {
            Group group = node?.asGroup();
            if (group == null)
            {
                return node == null ? 0 : 1;
            }
            return group.Children.Sum(CountLeaves);
        }
    }

    public static class osgDB
    {
        private static readonly XNamespace Collada = "http://www.collada.org/2005/11/COLLADASchema";

        public static Node readNodeFile(string path)
        {
            return readNodeFile(path, null);
        }

        /// <summary>Reads a .dae or .wrl; null when the file is missing or not what its extension says.</summary>
        public static Node readNodeFile(string path, Options options)
        {
            options?.setPluginStringData("xmlAttributes", string.Empty);
            try
            {
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                {
                    return null;
                }
                // Only .dae and .wrl are handled here. Any other extension gives null even where
                // OpenSceneGraph has a reader plugin for it.
                string extension = Path.GetExtension(path).ToUpperInvariant();
                Node node = extension == ".DAE" ? ReadCollada(path, options) : extension == ".WRL" ? ReadVrml(path) : null;
                // The reader's cache holds one reference.
                node?.@ref();
                return node;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// COLLADA is always written, whatever the path's extension. OpenSceneGraph picks its
        /// writer plugin from the extension.
        /// </summary>
        public static bool writeNodeFile(Node node, string path, Options options)
        {
            try
            {
                if (node == null || string.IsNullOrEmpty(path))
                {
                    return false;
                }
                List<XElement> libraries = new List<XElement>();
                XElement sceneNode = WriteNode(node, libraries, new HashSet<string>());
                XElement root = new XElement(Collada + "COLLADA", new XAttribute("version", "1.4.1"),
                    new XElement(Collada + "asset",
                        new XElement(Collada + "created", DateTime.UtcNow.ToString("s")),
                        new XElement(Collada + "modified", DateTime.UtcNow.ToString("s")),
                        new XElement(Collada + "up_axis", "Y_UP")));
                foreach (IGrouping<string, XElement> library in libraries.GroupBy(l => l.Name.LocalName))
                {
                    XElement merged = new XElement(Collada + library.Key);
                    HashSet<string> ids = new HashSet<string>();
                    foreach (XElement item in library.SelectMany(l => l.Elements()))
                    {
                        string id = (string)item.Attribute("id");
                        if (id == null || ids.Add(id))
                        {
                            merged.Add(new XElement(item));
                        }
                    }
                    root.Add(merged);
                }
                root.Add(new XElement(Collada + "library_visual_scenes",
                    new XElement(Collada + "visual_scene", new XAttribute("id", "Scene"), new XAttribute("name", "Scene"), sceneNode)));
                root.Add(new XElement(Collada + "scene", new XElement(Collada + "instance_visual_scene", new XAttribute("url", "#Scene"))));
                string fragment = options?.getPluginStringData("xmlAttributes");
                if (!string.IsNullOrEmpty(fragment))
                {
                    root.Add(new XElement(Collada + "extra", new XElement(Collada + "technique", new XAttribute("profile", "torneTec"), XElement.Parse(fragment))));
                }
                new XDocument(new XDeclaration("1.0", "utf-8", null), root).Save(path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static Node ReadCollada(string path, Options options)
        {
            XDocument document = XDocument.Load(path);
            if (document.Root == null || document.Root.Name.LocalName != "COLLADA")
            {
                return null;
            }
            XElement fragment = document.Descendants().FirstOrDefault(e => e.Name.LocalName == "DsObject");
            if (fragment != null)
            {
                options?.setPluginStringData("xmlAttributes", fragment.ToString());
            }
            List<XElement> libraries = document.Root.Elements()
                .Where(e => e.Name.LocalName.StartsWith("library_") && e.Name.LocalName != "library_visual_scenes").ToList();
            List<XElement> topNodes = document.Descendants().Where(e => e.Name.LocalName == "visual_scene")
                .Take(1).SelectMany(s => s.Elements().Where(e => e.Name.LocalName == "node")).ToList();
            if (topNodes.Count == 1)
            {
                return ReadNode(topNodes[0], libraries);
            }
            Group root = new Group();
            root.Libraries = libraries;
            foreach (XElement element in topNodes)
            {
                root.addChild(ReadNode(element, libraries));
            }
            return root;
        }

        private static Node ReadNode(XElement element, List<XElement> libraries)
        {
            List<XElement> childNodes = element.Elements().Where(e => e.Name.LocalName == "node").ToList();
            Node node;
            if ((string)element.Attribute("id") == "_group_proxy_")
            {
                ProxyNode proxy = new ProxyNode();
                proxy.setLoadingExternalReferenceMode(ProxyNode.LoadingExternalReferenceMode.NO_AUTOMATIC_LOADING);
                foreach (XElement child in element.Elements())
                {
                    Group reference = new Group();
                    reference.setName(child.FirstAttribute?.Value);
                    string url = (string)child.Elements().FirstOrDefault(e => e.Name.LocalName == "instance_node")?.Attribute("url") ?? string.Empty;
                    proxy.addChild(reference, url.Replace("%20", " "));
                }
                node = proxy;
            }
            else if (childNodes.Count > 0 || element.Elements().Any(e => e.Name.LocalName == "matrix"))
            {
                XElement matrix = element.Elements().FirstOrDefault(e => e.Name.LocalName == "matrix");
                Group group = matrix != null ? new MatrixTransform() : new Group();
                if (matrix != null)
                {
                    ((MatrixTransform)group).setMatrix(Matrixd.FromColladaText(matrix.Value));
                }
                foreach (XElement child in childNodes)
                {
                    group.addChild(ReadNode(child, libraries));
                }
                node = group;
            }
            else
            {
                node = new Node();
            }
            node.setName((string)element.Attribute("name") ?? (string)element.Attribute("id"));
            node.Source = element;
            node.Libraries = libraries;
            return node;
        }

        private static Node ReadVrml(string path)
        {
            string text = File.ReadAllText(path);
            if (!text.StartsWith("#VRML V2.0"))
            {
                return null;
            }
            // The VRML scene is kept as it is, inside the node's <extra>.
            Node node = new Node();
            node.setName(Path.GetFileNameWithoutExtension(path));
            node.Source = new XElement(Collada + "node", new XAttribute("id", node.Name), new XAttribute("name", node.Name),
                new XElement(Collada + "extra", new XElement(Collada + "technique", new XAttribute("profile", "VRML2"), new XCData(text))));
            MatrixTransform root = new MatrixTransform();
            root.addChild(node);
            return root;
        }

        private static XElement WriteNode(Node node, List<XElement> libraries, HashSet<string> ids)
        {
            libraries.AddRange(node.Libraries);
            XElement element = new XElement(Collada + "node");
            if (node.Source != null)
            {
                element.Add(node.Source.Attributes().Where(a => !a.IsNamespaceDeclaration));
            }
            string id = (string)element.Attribute("id");
            if (node.asGroup()?.asProxyNode() != null)
            {
                id = "_group_proxy_";
            }
            if (string.IsNullOrEmpty(id) || (id != "_group_proxy_" && !ids.Add(id)))
            {
                id = "node_" + ids.Count;
                ids.Add(id);
            }
            element.SetAttributeValue("id", id);
            if (element.Attribute("name") == null && !string.IsNullOrEmpty(node.Name))
            {
                element.SetAttributeValue("name", node.Name);
            }

            MatrixTransform transform = node.asTransform()?.asMatrixTransform();
            if (transform != null)
            {
                element.Add(new XElement(Collada + "matrix", new XAttribute("sid", "transform"), transform.Matrix.ToColladaText()));
            }
            if (node.Source != null)
            {
                element.Add(node.Source.Elements().Where(e => e.Name.LocalName != "node" && !(transform != null && e.Name.LocalName == "matrix")).Select(e => new XElement(e)));
            }

            Group group = node.asGroup();
            ProxyNode proxy = group?.asProxyNode();
            if (proxy != null)
            {
                for (uint i = 0; i < proxy.getNumChildren(); i++)
                {
                    string sid = proxy.getChild(i).Name;
                    element.Add(new XElement(Collada + "node", new XAttribute("sid", sid), new XAttribute("id", sid), new XAttribute("name", sid),
                        new XElement(Collada + "instance_node", new XAttribute("url", proxy.getFileName(i).Replace(" ", "%20")))));
                }
            }
            else if (group != null)
            {
                foreach (Node child in group.Children)
                {
                    element.Add(WriteNode(child, libraries, ids));
                }
            }
            return element;
        }
    }
}
