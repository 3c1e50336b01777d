using Brivimex.Service.Hive.Dto;

namespace Brivimex.Service.Hive.Node.Commands
{
    /// <summary>   Arguments to the modify command. </summary>
    [Name("modify")]
    public class NodeModifyArguments : EntityItem<NodeMutationDto>
    {
        /// <summary>   Initializes a new instance of the <see cref="NodeModifyArguments"/> class. </summary>
        public NodeModifyArguments()
        {
        }

        /// <summary>   Initializes a new instance of the <see cref="NodeModifyArguments"/> class. </summary>
        /// <param name="item"> The item. </param>
        public NodeModifyArguments(NodeMutationDto item)
            : base(item)
        {
        }
    }
}
