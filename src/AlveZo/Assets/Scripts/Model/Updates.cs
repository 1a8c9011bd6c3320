/*
 * Holds an update notice: a version, a force flag and rewards.
 */
using System.Collections.Generic;

namespace AlveZo.Assets.Scripts.Model
{
    public class Updates
    {
        public string version;
        public bool force;
        public List<string> reward;
    }
}
