/*
 * Groups three numbered sets of feed, alkalinity, pH and temperature values with a Total for each;
 * the Totals are stored fields, not computed, so nothing here keeps them in step.
 */
namespace AppUI
{
    public struct MultipleFeedParam
    {
        public float Feed1; 
        public float Feed2; 
        public float Feed3;
        public float FeedTotal;
        public float Alkalinity1;
        public float Alkalinity2;
        public float Alkalinity3; 
        public float AlkalinityTotal;
        public float pH1;
        public float pH2;
        public float pH3;
        public float pHTotal;
        public float Temperature1;
        public float Temperature2;
        public float Temperature3;
        public float TemperatureTotal;
    }
}
