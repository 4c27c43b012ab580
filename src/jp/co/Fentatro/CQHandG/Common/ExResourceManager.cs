/*
 * Concrete resource manager that adds nothing of its own and takes all its behaviour from
 * BaseResourceManager.
 */
using jp.co.Fentatro.CQCommon.Common;

namespace jp.co.Fentatro.CQHandG.Common
{
    public class ExResourceManager : BaseResourceManager<ExResourceManager>, IResourceManager
    {
    }
}
