/*
 * Describes one normalization rule: name, parent, description, a pattern and its translation, an
 * internal-extension flag and a priority. It carries no status.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class NormalizationRulesPDto
    {
        public string Name { get; set; }
        public string Parent { get; set; }
        public string Description { get; set; }
        public string Pattern { get; set; }
        public string Translation { get; set; }
        public bool IsInternalExtension { get; set; }
        public int Priority { get; set; }
    }
}
