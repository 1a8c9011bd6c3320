// The build's scenes in SceneID order, with the root objects each one holds: its controller
// and a main camera. The rest of a scene's content is the engine stand-in's placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes
{
    static readonly Dictionary<SceneID, Action> roots = new Dictionary<SceneID, Action>
    {
        { SceneID.InitScene, () => PlayerHost.CreateRoot("InitSceneController", null, typeof(InitSceneController)) },
        { SceneID.TitleScene, () => PlayerHost.CreateRoot("TitleSceneController", null, typeof(TitleSceneController)) },
        { SceneID.DecorScene, () => PlayerHost.CreateRoot("DecorSceneController", "GameController", typeof(DecorSceneController)) },
        { SceneID.HiddenObjectScene, () => {
            PlayerHost.CreateRoot("HOSystem", "HOSystem", typeof(HOSystem));
            PlayerHost.CreateRoot("HiddenObjectSceneController", "GameController", typeof(HiddenObjectSceneController));
        } },
        { SceneID.Match3Scene, () => PlayerHost.CreateRoot("FieldAssistant", null, typeof(FieldAssistant), typeof(SessionAssistant)) },
        { SceneID.JigsawScene, () => PlayerHost.CreateRoot("JigsawSceneController", "GameController", typeof(JigsawSceneController)) },
        { SceneID.OnetScene, () => PlayerHost.CreateRoot("OnetGameController", "GameController", typeof(OnetGameDataController), typeof(OnetGameController)) },
        { SceneID.PairsScene, () => PlayerHost.CreateRoot("PairsSceneController", "GameController", typeof(PairsSceneController)) },
        { SceneID.SquarePuzzleScene, () => PlayerHost.CreateRoot("SquarePuzzleController", "GameController", typeof(SquarePuzzleController)) },
        { SceneID.WordSearchScene, () => PlayerHost.CreateRoot("WordSearchController", "GameController", typeof(WordSearch.WordSearchController)) },
    };

    public static SceneSpec[] All()
    {
        return Enum.GetValues(typeof(SceneID)).Cast<SceneID>().OrderBy(id => (int)id).Select(id => new SceneSpec
        {
            Name = id.ToString(),
            Build = () =>
            {
                PlayerHost.CreateRoot("Main Camera", "MainCamera", typeof(Camera));
                roots[id]();
            }
        }).ToArray();
    }
}
