/*
 * Converts employee data between two shapes: a gRPC employee record with its key infos and raw
 * photo bytes, and the Person model. Both constructors fill the name fields, the card array and
 * the photo. ToPerson rebuilds a Person from those same fields. The gRPC constructor leaves Levels
 * empty, so a Person built from such an employee carries no levels. Properties and additional
 * parameters are always new, empty objects.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.beltano.grpc.common;

namespace dralaria.driver.beltano.models;

public class BeltanoEmployee
{
    public string Name { get; private set; }
    public string Patronymic { get; private set; }
    public string Surname { get; private set; }
    public BeltanoLevel[] Levels { get; private set; }
    public BeltanoCard[] Keys { get; private set; }
    public BeltanoPhoto Photo { get; private set; }

    public BeltanoEmployee(AcsEmployeeSlim employee, AcsKeyInfo[] keys, byte[] photo)
    {
        Levels = new BeltanoLevel[0];
        // A missing name part becomes an empty string, and Val is read only when its wrapper is
        // non-null.
        Name = employee.Base.FirstName != null ? employee.Base.FirstName.Val : String.Empty;
        Patronymic = employee.Base.SecondName != null ? employee.Base.SecondName.Val : String.Empty;
        Surname = employee.Base.LastName != null ? employee.Base.LastName.Val : String.Empty;
        // One card per key info, in the same order as the input array.
        Keys = new BeltanoCard[keys.Length];
        for (int i = 0 ; i < Keys.Length ; i++)
            Keys[i] = new BeltanoCard(keys[i]);
        Photo = new BeltanoPhoto(photo);
    }
    
    public BeltanoEmployee(Person person)
    {
        // Levels are copied in the collection's enumeration order.
        Levels = new BeltanoLevel[person.AccessData.Levels.Count];
        for (int i = 0 ; i < Levels.Length ; i++)
            Levels[i] = new BeltanoLevel(person.AccessData.Levels.ElementAt(i));
        
        Name = person.Bio.Name;
        Patronymic = person.Bio.Patronymic;
        Surname = person.Bio.Surname;

        // Only Wiegand identifiers become cards, and only the first picture identifier is used.
        // Any other identifiers are dropped.
        var keys = person.AccessData.Identifiers.OfType<Identifier<Wiegand>>().ToArray();
        // The cast to a nullable type lets FirstOrDefault return null instead of a default struct
        // when the person has no picture.
        Identifier<Picture>? photoId = person.AccessData.Identifiers.OfType<Identifier<Picture>>().Select(p => (Identifier<Picture>?)p).FirstOrDefault();
        
        Keys = new BeltanoCard[keys.Length];
        for (int i = 0 ; i < Keys.Length ; i++)
            Keys[i] = new BeltanoCard(keys[i]);

        // Uses the person's picture identifier when present; with none, photoId is null and an
        // empty photo is used.
        Photo = new BeltanoPhoto(photoId != null ? photoId.Value.Id.Resource.GetBinary().ToArray() : new byte[0]);
    }

    public Person ToPerson()
    {
        // The array is sized for every card plus one photo slot. For example, two cards give a
        // length of 3: indexes 0 and 1 hold cards and index 2 holds the photo. The photo is
        // appended even when its bytes are empty.
        var outIds = new IIdentifier[Keys.Length + 1];
        for (int i = 0; i < Keys.Length; i++)
            outIds[i] = Keys[i].ToWiegand();
        outIds[Keys.Length] = Photo.ToPicture();

        var outLevels = new Level[Levels.Length];
        for (int i = 0 ; i < Levels.Length ; i++)
            outLevels[i] = Levels[i].ToLevel();

        var bio = new Bio()
        {
            Name = Name,
            Patronymic = Patronymic,
            Surname = Surname
        };
        var accessData = new AccessData(outLevels, outIds);
        var properties = new Properties();
        var addParams = new Dictionary<string, object>();
        
        return new Person()
        {
            Bio = bio,
            AccessData = accessData,
            Properties = properties,
            AdditionalParams = addParams
        };
    }
}
