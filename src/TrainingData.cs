/*
 * Holds a training record's serial id, training id and a list of levels. Built from a
 * TrainingEntity, the list holds six zeros, while the parameterless constructor leaves it empty,
 * so indexing it throws until filled. TrainingType names six training kinds.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrainingData
{
    public TrainingData()
    {
        TrainingLevelList = new List<int>();
    }

    public TrainingData(TrainingEntity training)
    {
        SerialId = training.SerialId;
        TrainingId = training.TrainingId;
        TrainingLevelList = new List<int>();
        for (int i = 0; i < 6; i++)
        {
            TrainingLevelList.Add(0);
        }
    }

    // Properties ------------------------------
    public int SerialId { get; set; }
    public int TrainingId { get; set; }
    public List<int> TrainingLevelList { get; set; }

    //トレーニングのタイプ
    public enum TrainingType
    {
        Knock,    //ノック
        Defense,  //守備
        Run,      //走塁
        Study,    //学習
        Throw,    //フリー送球
        Pitching, //投球
    };
}
