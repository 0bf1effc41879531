// Stands in for eWolf Fences' BrickWallFeature: a gap, arch or hole in a brick wall, with its width.
namespace eWolfFences
{
    public class BrickWallFeature : FeatureBase
    {
        public BrickWallFeatureStyles Style;
        public float Width;

        public enum BrickWallFeatureStyles
        {
            Gap,
            HoleRound,
        }
    }
}
