// Stand-in for the app's backend and media server: the endpoints of the app's REST client, state kept in memory.
using System;
using System.Buffers.Text;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace EaseServer
{
    public static class ServerApp
    {
        private const string KeyPairId = "ease-media";

        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            var app = builder.Build();
            var root = app.Environment.ContentRootPath;
            var debugSuffix = app.Configuration["DebugEmailSuffix"] ?? "@debug.example";
            var rsa = RSA.Create();
            rsa.ImportFromPem(File.ReadAllText(Path.Combine(root, "private.key")));
            var secret = RandomNumberGenerator.GetBytes(32);
            // Catalogue per language: TrainingConfig.json is German, TrainingConfig_<lang>.json the others.
            var catalogues = Directory.GetFiles(Path.Combine(root, "Data"), "TrainingConfig*.json").ToDictionary(
                f => Path.GetFileNameWithoutExtension(f).Contains('_') ? Path.GetFileNameWithoutExtension(f).Split('_')[1] : "de",
                f => File.ReadAllText(f));
            var campaigns = File.ReadAllText(Path.Combine(root, "Data", "BridgeCampaigns.json"));

            var gate = new object();
            var users = new List<User>();
            var accessTokens = new Dictionary<string, User>();
            var refreshTokens = new Dictionary<string, User>();
            var stats = new Dictionary<int, Dictionary<int, Stat>>();
            var progress = new Dictionary<int, SortedDictionary<long, JsonElement>>();
            var answers = new List<JsonElement>();
            var logs = new List<JsonElement>();
            var feedback = new List<JsonElement>();
            var outbox = new List<Mail>();

            string Decrypt(string cipher) => Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(cipher), RSAEncryptionPadding.OaepSHA256));
            User Find(string email) => users.FirstOrDefault(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase));
            IResult Error(string error, int status) => Results.Json(new { error }, statusCode: status);

            object UserJson(User u) => new
            {
                id = u.Id, name = u.Name, email = u.Email, created = u.Created, statuses = new[] { "Free" },
                debug = u.Email.EndsWith(debugSuffix, StringComparison.OrdinalIgnoreCase)
            };

            IResult AuthAnswer(User u, int status = 200)
            {
                var access = Guid.NewGuid().ToString("N");
                var refresh = Guid.NewGuid().ToString("N");
                accessTokens[access] = u;
                refreshTokens[refresh] = u;
                return Results.Json(new { user = UserJson(u), accessToken = access, refreshToken = refresh }, statusCode: status);
            }

            // The user of the bearer token, or null when the token is missing, unknown or of another user than userId.
            User Authorized(HttpRequest request, string userId)
            {
                var header = request.Headers.Authorization.ToString();
                if (!header.StartsWith("Bearer ") || !accessTokens.TryGetValue(header.Substring(7), out var user))
                    return null;
                return userId == null || userId == user.Id.ToString() ? user : null;
            }

            string Sign(string policy, long expires) =>
                Base64Url.EncodeToString(HMACSHA256.HashData(secret, Encoding.UTF8.GetBytes(policy + "\n" + expires + "\n" + KeyPairId)));

            var api = app.MapGroup("/api");

            api.MapPost("/auth/register", (Register body) =>
            {
                lock (gate)
                {
                    if (!MailAddress.TryCreate(body.Email, out _))
                        return Error("invalid_email", 400);
                    if (Find(body.Email) != null)
                        return Error("exists", 409);
                    var user = new User { Id = users.Count + 1, Email = body.Email, Name = body.Name, Password = Decrypt(body.Password), Created = DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
                    users.Add(user);
                    return AuthAnswer(user, 201);
                }
            });

            api.MapPost("/auth/login", (Login body) =>
            {
                lock (gate)
                {
                    var user = Find(body.Email);
                    if (user == null || user.Password != Decrypt(body.Password))
                        return Error("wrong_credentials", 401);
                    return AuthAnswer(user);
                }
            });

            api.MapPost("/auth/token", (TokenLogin body) =>
            {
                lock (gate)
                    return body.RefreshToken != null && refreshTokens.TryGetValue(body.RefreshToken, out var user) ? AuthAnswer(user) : Results.StatusCode(401);
            });

            api.MapPost("/auth/password/reset", (ResetRequest body) =>
            {
                lock (gate)
                {
                    var user = Find(body.Email);
                    if (user == null)
                        return Results.StatusCode(404);
                    user.ResetCode = RandomNumberGenerator.GetInt32(100000, 1000000).ToString();
                    outbox.Add(new Mail(user.Email, "Ease: reset your password", "Your code to set a new password: " + user.ResetCode, user.ResetCode));
                    return Results.Json(new { });
                }
            });

            api.MapPost("/auth/password/set", (ResetSet body) =>
            {
                lock (gate)
                {
                    var user = Find(body.Email);
                    if (user == null || user.ResetCode == null || user.ResetCode != body.Code)
                        return Error("invalid_code", 400);
                    user.Password = Decrypt(body.Password);
                    user.ResetCode = null;
                    return AuthAnswer(user);
                }
            });

            api.MapGet("/users/{userId}", (string userId, HttpRequest request) =>
            {
                lock (gate)
                {
                    var user = Authorized(request, userId);
                    return user == null ? Results.StatusCode(401) : Results.Json(new { user = UserJson(user) });
                }
            });

            api.MapGet("/users/{userId}/stats", (string userId, HttpRequest request) =>
            {
                lock (gate)
                {
                    var user = Authorized(request, userId);
                    return user == null ? Results.StatusCode(401) : Results.Json(new { stats = stats.GetValueOrDefault(user.Id)?.Values.ToArray() ?? new Stat[0] });
                }
            });

            api.MapPost("/users/{userId}/stats", (string userId, StatList body, HttpRequest request) =>
            {
                lock (gate)
                {
                    var user = Authorized(request, userId);
                    if (user == null)
                        return Results.StatusCode(401);
                    if (!stats.TryGetValue(user.Id, out var own))
                        stats[user.Id] = own = new Dictionary<int, Stat>();
                    // The newer timestamp wins per statistic type.
                    foreach (var stat in body.Stats ?? new Stat[0])
                        if (!own.TryGetValue(stat.Type, out var old) || old.Timestamp < stat.Timestamp)
                            own[stat.Type] = stat;
                    return Results.Json(new { stats = own.Values.ToArray() });
                }
            });

            api.MapPost("/users/{userId}/progress", (string userId, JsonElement body, HttpRequest request) =>
            {
                lock (gate)
                {
                    var user = Authorized(request, userId);
                    if (user == null)
                        return Results.StatusCode(401);
                    if (!progress.TryGetValue(user.Id, out var rows))
                        progress[user.Id] = rows = new SortedDictionary<long, JsonElement>();
                    foreach (var row in body.GetProperty("progress").EnumerateArray())
                        rows[row.GetProperty("startTime").GetInt64()] = row;
                    return Results.StatusCode(201);
                }
            });

            api.MapGet("/users/{userId}/progress", (string userId, HttpRequest request) =>
            {
                lock (gate)
                {
                    var user = Authorized(request, userId);
                    return user == null ? Results.StatusCode(401)
                        : Results.Json(new { progress = progress.GetValueOrDefault(user.Id)?.Values.ToArray() ?? new JsonElement[0] });
                }
            });

            // One catalogue a language; a variant gets the one of its "_<lang>" suffix (none = German), under its own name.
            api.MapGet("/training/config", (string userId, string variant, HttpRequest request) =>
            {
                lock (gate)
                    if (Authorized(request, userId) == null)
                        return Results.StatusCode(401);
                var cut = variant?.LastIndexOf('_') ?? -1;
                var catalogue = JsonNode.Parse(catalogues.GetValueOrDefault(cut >= 0 ? variant.Substring(cut + 1) : "de") ?? catalogues["de"]);
                catalogue["training_config"]["variant"] = cut >= 0 ? variant.Substring(0, cut) : variant ?? "default";
                return Results.Text(catalogue.ToJsonString(), "application/json");
            });

            api.MapGet("/media/sign", (HttpRequest request) =>
            {
                lock (gate)
                    if (Authorized(request, null) == null)
                        return Results.StatusCode(401);
                var expires = DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeSeconds();
                var policy = Base64Url.EncodeToString(Encoding.UTF8.GetBytes("{\"resource\":\"media/*\",\"expires\":" + expires + "}"));
                return Results.Json(new Dictionary<string, object>
                {
                    { "BaseUrl", $"{request.Scheme}://{request.Host}/media/" }, { "Expires", expires }, { "Policy", policy },
                    { "Signature", Sign(policy, expires) }, { "Key-Pair-Id", KeyPairId }
                });
            });

            // {trainingId}_{sessionId}_{duration}_{guidance}_{lang}[_{variation}].mp3.zip
            app.MapGet("/media/0040/sessions/{file}", (string file, HttpRequest request) =>
            {
                var query = request.Query;
                if (!long.TryParse(query["Expires"], out var expires) || expires <= DateTimeOffset.UtcNow.ToUnixTimeSeconds()
                    || query["Key-Pair-Id"] != KeyPairId || query["Signature"] != Sign(query["Policy"], expires))
                    return Results.StatusCode(403);
                var parts = file.EndsWith(".mp3.zip") ? file.Substring(0, file.Length - 8).Split('_') : new string[0];
                if (parts.Length < 5 || !int.TryParse(parts[0], out var trainingId) || !int.TryParse(parts[1], out var sessionId)
                    || !int.TryParse(parts[2], out var minutes) || !InCatalogue(catalogues.GetValueOrDefault(parts[4]) ?? catalogues["de"], trainingId, sessionId))
                    return Results.StatusCode(404);
                using var zipped = new MemoryStream();
                using (var zip = new ZipArchive(zipped, ZipArchiveMode.Create, true))
                using (var entry = zip.CreateEntry(file.Substring(0, file.Length - 4)).Open())
                    entry.Write(SilentMp3(minutes * 60));
                return Results.File(zipped.ToArray(), "application/zip");
            });

            api.MapGet("/users/{userId}/bridge", (string userId, HttpRequest request) =>
            {
                lock (gate)
                    return Authorized(request, userId) == null ? Results.StatusCode(401) : Results.Text(campaigns, "application/json");
            });

            api.MapPost("/users/{userId}/bridge/answers", (string userId, JsonElement body, HttpRequest request) =>
            {
                lock (gate)
                {
                    if (Authorized(request, userId) == null)
                        return Results.StatusCode(401);
                    answers.Add(body);
                    return Results.StatusCode(201);
                }
            });

            api.MapPost("/logs", (JsonElement body) => { lock (gate) logs.Add(body); return Results.StatusCode(201); });
            app.MapGet("/logs", () => { lock (gate) return Results.Json(logs.ToArray()); });
            app.MapPost("/feedback/api/debug", (JsonElement body) => { lock (gate) feedback.Add(body); return Results.StatusCode(201); });
            app.MapGet("/feedback", () => { lock (gate) return Results.Json(feedback.ToArray()); });
            app.MapGet("/bridge/answers", () => { lock (gate) return Results.Json(answers.ToArray()); });
            app.MapGet("/outbox", () => { lock (gate) return Results.Json(outbox.ToArray()); });
            return app;
        }

        private static bool InCatalogue(string catalogue, int trainingId, int sessionId) =>
            JsonNode.Parse(catalogue)["training_config"]["trainings"].AsArray()
                .Any(t => (int)t["id"] == trainingId && t["sessions"].AsArray().Any(s => (int)s == sessionId));

        /// <summary>
        /// Silence of about the given seconds: MPEG-1 Layer III frames (32 kbit/s, 44.1 kHz, mono, no CRC) of 1152
        /// samples and 104 bytes each, whose side information and main data are all zero.
        /// </summary>
        private static byte[] SilentMp3(int seconds)
        {
            // The Layer III frame length 144 × bitrate / sample rate comes to 104.49 bytes here,
            // cut to 104 for every frame; the standard reaches a true 32 kbit/s by padding some
            // frames to 105 bytes, so this stream carries about 31.85 kbit/s.
            const int frameBytes = 144 * 32000 / 44100;
            var frames = (int)Math.Ceiling(seconds * 44100 / 1152.0);
            var mp3 = new byte[frames * frameBytes];
            for (var i = 0; i < mp3.Length; i += frameBytes)
            {
                mp3[i] = 0xFF;
                mp3[i + 1] = 0xFB;
                mp3[i + 2] = 0x10;
                mp3[i + 3] = 0xC0;
            }
            return mp3;
        }

        private class User
        {
            public int Id;
            public string Email;
            public string Name;
            public string Password;
            public long Created;
            public string ResetCode;
        }

        private record Register(string Email, string Name, string Password);
        private record Login(string Email, string Password);
        private record TokenLogin(string RefreshToken);
        private record ResetRequest(string Email);
        private record ResetSet(string Email, string Code, string Password);
        private record Stat(int Type, long IntValue, string TextValue, long Timestamp);
        private record StatList(Stat[] Stats);
        private record Mail(string To, string Subject, string Body, string Code);
    }
}
