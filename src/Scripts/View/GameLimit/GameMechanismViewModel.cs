/*
 * Adds a public skill flag and a Json.NET skill parameter object, created empty, to the generated
 * mechanism view model.
 */
using Newtonsoft.Json.Linq;

namespace RenleDor.AEX {
    
    
    public class GameMechanismViewModel : GameMechanismViewModelBase {

        public bool IsActiveSkill;

        public JObject SkillPara = new JObject();
        
        public GameMechanismViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
